/*
 * Extension calling Object.Destroy, which removes the object after the current update.
 */
using UnityEngine;

public static class UnityObjectExtensions
{
    public static void DestoryBaseRunTime(this Object target)
    {
        Object.Destroy(target);
    }
}
