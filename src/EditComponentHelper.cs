/*
 * Extension method that turns a game object into an editable copy. It puts the object on layer 14,
 * disables its LevelComponentBase and ObjectFloater behaviours and removes any Rigidbody2D and
 * Collider2D. After a 0.1 second delay it adds a 3D BoxCollider.
 */
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public static class EditComponentHelper
{
    public static void InitStartEdit(this GameObject target)
    {
        // Set Layer
        target.layer = 14;
        
        // 去掉Behavior相关
        System.Type[] types = new[] {typeof(LevelComponentBase), typeof(ObjectFloater)};
        foreach (var type in types)
        {
            // The as-cast gives null when the component is missing, so absent types are skipped.
            var compent = target.GetComponent(type) as Behaviour;
            if (compent != null)
            {
                compent.enabled = false;
            }
        }

        // 删除RigBody和Collider
        var rigidbody = target.GetComponent<Rigidbody2D>();
        if (rigidbody != null)
        {
            rigidbody.DestoryBaseRunTime();
        }
        
        var collider = target.GetComponent<Collider2D>();
        if (collider != null)
        {
            collider.DestoryBaseRunTime();
        }
        
        // 添加Collider
        Job.Make(DelayAddCollider(target));
    }

    private static IEnumerator DelayAddCollider(GameObject target)
    {
        yield return Yielders.Get(0.1f);
        // A 3D collider on layer 14 is what FactoryCameraMover's Physics.Raycast tests against
        // when a tap lands on a component.
        target.AddComponent<BoxCollider>();
    }
}
