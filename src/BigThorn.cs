/*
 * Kills a touching rabbit unless it is invincible. Each time the wait period passes, it flips a
 * shrink flag on its animator. Contact kills whether or not the thorn is shrunk.
 */
using UnityEngine;

public class BigThorn : LevelComponentBase
{
    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private float _waitDuration = 2f;

    [SerializeField]
    private float _delay = 0.1f;

    private float _timer;

    private bool _isShrink;

    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        if (!rabbit.Model.IsInvincible)
        {
            rabbit.TriggerDead();
        }
    }

    private void OnEnable()
    {
        // Starting below zero adds the delay once. With the defaults, the first flip comes 2.1
        // seconds after enabling, and later flips come every 2 seconds.
        _timer = -_delay;
    }

    private void Update()
    {
        _timer += Time.deltaTime;
        if (_timer >= _waitDuration)
        {
            // The timer restarts at zero, so any frame time past the wait period is dropped.
            _timer = 0;
            _animator.SetParameter("IsShrink", !_isShrink);
            _isShrink = !_isShrink;
        }
    }
}
