/*
 * Loads the "EndGameChapter_Last" prefab from Resources, spawns a copy and returns its component.
 * Play stores a callback, and a coroutine calls it once after waiting _duration seconds.
 */
using System.Collections;
using UnityEngine;
using Garlalor;

/// <summary>
/// 游戏结束章节
/// </summary>
public class EndGameChapter : MonoBehaviour
{
    [SerializeField]
    private float _duration;

    private System.Action _onComplete;

    public static EndGameChapter Get()
    {
        EndGameChapter e = Resources.Load<EndGameChapter>("EndGameChapter_Last");
        GameObject go = Instantiate(e.gameObject);
        return go.GetComponent<EndGameChapter>();
    }

    public void Play(System.Action onComplete)
    {
        _onComplete = onComplete;
        StartCoroutine(PlayDuration());
    }

    private IEnumerator PlayDuration()
    {
        yield return Yielders.Get(_duration);
        // With a null callback the coroutine just ends after the wait.
        if (_onComplete != null)
        {
            _onComplete();
        }
    }
}
