/*
 * Starts this object's animation after a random delay. Start switches the Animator off, and a
 * coroutine switches it back on once a wait between _randomRange.x and _randomRange.y has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class AnimatorRandomStarter : MonoBehaviour
{
    [SerializeField] private Vector2 _randomRange = new Vector2(0, 1f);

    private Animator _animator;
	void Start ()
    {
        _animator = GetComponent<Animator>();
        _animator.enabled = false;
        StartCoroutine(Delay());
    }

    private IEnumerator Delay()
    {
        yield return Yielders.Get(Random.Range(_randomRange.x, _randomRange.y));
        _animator.enabled = true;
    }
}
