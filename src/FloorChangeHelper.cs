/*
 * Holds only an Inspector-assigned prefab reference, PrefabChange, and has no behaviour of its
 * own.
 */
using UnityEngine;

public class FloorChangeHelper : MonoBehaviour
{
    [SerializeField]
    public GameObject PrefabChange;
}
