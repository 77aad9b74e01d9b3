/*
 * Each frame copies this object's world position onto Target, leaving Target's rotation and scale
 * unchanged.
 */
using UnityEngine;
public class TransformLink : MonoBehaviour {
    [SerializeField]
    public Transform Target;

    void Update()
    {
        Target.position = transform.position;
    }
}
