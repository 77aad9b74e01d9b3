/*
 * Hands out GameObjects by id. It reuses a deactivated object from that id's free list, and
 * otherwise instantiates the first serialized prefab whose name equals the id. Each object handed
 * out is recorded with its id in _liveObjects, so FreeAll can return them all. Freeing deactivates
 * the object and adds it to its id's free list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses objects made from the scene's prefabs. A prefab's id is its name.
/// </summary>
public class PoolManager : MonoSingleton<PoolManager>
{
    [SerializeField]
    private List<GameObject> _prefabs;

    private readonly Dictionary<string, List<GameObject>> _freeObjects = new Dictionary<string, List<GameObject>>();

    private readonly Dictionary<GameObject, string> _liveObjects = new Dictionary<GameObject, string>();

    public GameObject CreateObject(string id)
    {
        List<GameObject> free = GetFreeList(id);
        // Freed objects may have been destroyed since, with their parent or a scene load.
        free.RemoveAll(o => o == null);
        GameObject result;
        if (free.Count > 0)
        {
            // Taking from the end means the most recently freed object is reused first.
            result = free[free.Count - 1];
            free.RemoveAt(free.Count - 1);
        }
        else
        {
            // If no prefab has that name, Find returns null and Instantiate throws.
            result = Instantiate(_prefabs.Find(p => p.name == id));
        }
        result.SetActive(true);
        _liveObjects[result] = id;
        return result;
    }

    /// <summary>
    /// A lifetime above zero frees the object after that many seconds.
    /// </summary>
    public GameObject CreateObject(string id, float lifetime)
    {
        GameObject result = CreateObject(id);
        if (lifetime > 0)
        {
            // The coroutine runs on this manager, so it stops if the manager's GameObject is
            // deactivated or destroyed, and the object is then never freed.
            StartCoroutine(FreeLater(id, result, lifetime));
        }
        return result;
    }

    public void FreeObject(string id, GameObject target)
    {
        if (target == null)
        {
            return;
        }
        target.SetActive(false);
        _liveObjects.Remove(target);
        List<GameObject> free = GetFreeList(id);
        // A second free of the same object does not add it twice.
        if (!free.Contains(target))
        {
            free.Add(target);
        }
    }

    public void FreeAll()
    {
        // FreeObject removes entries from _liveObjects, so the loop runs over a copy; enumerating
        // the dictionary itself while it changes would throw.
        foreach (var pair in new List<KeyValuePair<GameObject, string>>(_liveObjects))
        {
            FreeObject(pair.Value, pair.Key);
        }
        _liveObjects.Clear();
    }

    private List<GameObject> GetFreeList(string id)
    {
        List<GameObject> free;
        if (!_freeObjects.TryGetValue(id, out free))
        {
            free = new List<GameObject>();
            _freeObjects.Add(id, free);
        }
        return free;
    }

    private IEnumerator FreeLater(string id, GameObject target, float lifetime)
    {
        yield return Yielders.Get(lifetime);
        FreeObject(id, target);
    }
}
