/*
 * Plays the end-of-level timeline and reports when it finishes. Play loads the asset into the
 * PlayableDirector, shows the end sprite and enables this component so that Update can poll for
 * the director reaching its duration. Update then calls the callback once and disables itself.
 * Reset hides the sprite, disables the director, rewinds it and clears its asset.
 */
using UnityEngine;
using System;
using UnityEngine.Playables;

public class EndLevelAnim : MonoBehaviour
{
    [SerializeField] public Transform Rabbit_YY_Transform = null;
    [SerializeField] public SpriteRenderer EndGameYY = null;
    [SerializeField] private PlayableDirector _director;
    [SerializeField] private PlayableAsset _asset;

    private Action _onComplete;

    public void Reset()
    {
        EndGameYY.enabled = false;
        _director.enabled = false;
        _director.time = 0.0;
        _director.playableAsset = null;
    }

    public void Play(Action onComplete)
    {
        _director.playableAsset = _asset;
        _director.enabled = true;
        EndGameYY.enabled = true;
        this.enabled = true;
        _director.Play();
        _onComplete = onComplete;
    }

    void Update()
    {
        if (_director.time == _director.duration && _onComplete != null)
        {
            _onComplete();
            this.enabled = false;
        }
    }
}
