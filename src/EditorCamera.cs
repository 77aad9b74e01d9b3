/*
 * Caches the camera object's transform and Camera component in OnInit for other LevelFactory
 * elements to read.
 */
using Garlalor;
using UnityEngine;

public class EditorCamera : ElementBehavior<LevelFactory>
{
    public Transform Transform { get; set; }
    public Camera ThisCamera { get; set; }

    protected override void OnInit()
    {
        Transform = transform;
        ThisCamera = GetComponent<Camera>();
    }
}
