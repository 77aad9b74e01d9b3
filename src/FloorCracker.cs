/*
 * A crumbling floor. Stepping on it starts a cycle: wait _destoryTime, fade the sprite out with
 * DOTween, then disable every child collider so the rabbit falls through. After _spawnWaitTime the
 * colliders are re-enabled and the sprite fades back in over _animDuration.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class FloorCracker : LevelComponentBase
{
    [SerializeField] private float _spawnWaitTime = 1.5f;
    [SerializeField] private float _animDuration = 0.3f;
    [SerializeField] private float _destoryTime = 0.3f;

    public override void RabbitStepEnter(Rabbit rabbit)
    {
        StartCoroutine(DelayDestory());
    }

    private IEnumerator DelayDestory()
    {
        yield return Yielders.Get(_destoryTime);
        GetComponent<SpriteRenderer>().DOFade(0f, _animDuration).OnComplete(PlayFadeoutComplete);
    }

    private void PlayFadeoutComplete()
    {
        // Colliders are turned off only after the fade completes, so the floor stays solid while
        // it visibly fades.
        Collider2D[] showData = GetComponentsInChildren<Collider2D>();

        foreach (Collider2D sp in showData)
        {
            sp.enabled = false;
        }

        StartCoroutine(Spawn());
    }

    private IEnumerator Spawn()
    {
        yield return Yielders.Get(_spawnWaitTime);
        Collider2D[] colliders = GetComponentsInChildren<Collider2D>();

        foreach (Collider2D sp in colliders)
        {
            sp.enabled = true;
        }

        GetComponent<SpriteRenderer>().DOFade(1f, _animDuration);
    }
}
