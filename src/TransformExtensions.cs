/*
 * Puts a transform at its parent's origin with no rotation and unit scale.
 */
using UnityEngine;

public static class TransformExtensions
{
    public static void ResetLocal(this Transform transform)
    {
        transform.localPosition = Vector3.zero;
        transform.localEulerAngles = Vector3.zero;
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
