/*
 * A hazard that kills any rabbit, invincible or not, that enters its own trigger or the linked
 * ColliderChecker. It fires a jump animation trigger once each jump period.
 */
using UnityEngine;

public class Cat : LevelComponentBase
{
    [SerializeField]
    private Animator _animator;

    [SerializeField]
    private float _jumpDuration = 3f;

    [SerializeField]
    private ColliderChecker _chacker;

    private bool _isStanding;
    private float _timer;

    protected override void OnTriggerRabbit(Rabbit rabbit)
    {
        rabbit.TriggerDead();
    }

    private void OnEnable()
    {
        // Subscribed in OnEnable and removed in OnDisable, so the checker holds one handler for
        // each enable cycle.
        _chacker.OnRabbitEnter += OnTriggerRabbit;
    }

    private void OnDisable()
    {
        _chacker.OnRabbitEnter -= OnTriggerRabbit;
    }

    void Update()
    {
        _timer += Time.deltaTime;
        if (_timer >= _jumpDuration)
        {
            TriggerJump();
            // The reset comes after the trigger fires, and leftover frame time is dropped.
            _timer = 0;
        }
    }

    private void TriggerJump()
    {
        AnimatorHelper.SetTrigger(_animator, "TriggerJump");
    }
}
