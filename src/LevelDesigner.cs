/*
 * Stores two level numbers and a Map prefab, editable in Unity's inspector.
 */
using UnityEngine;

public class LevelDesigner : MonoBehaviour
{
    [SerializeField] public int MinLoadLevelNumber;
    [SerializeField] public int MaxLoadLevelNumber;
    [SerializeField] public Map MapTemplatePrefab;
}
