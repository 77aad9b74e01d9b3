/*
 * A stone the rabbit can push. A collision while the stone is still starts a fixed-time slide in
 * the rabbit's facing direction with a matching spin, driven from FixedUpdate; Reset stops it.
 */
using UnityEngine;

public class RockStone : LevelComponentBase
{
    [SerializeField]
    private float _rotationLerpSpeed = 60;

    [SerializeField]
    private float _positionSpeed = 1;

    [SerializeField]
    private float _moveDuration = 2;

    private float _angleDirection;

    private Rigidbody2D _rigidbody;

    private Vector2 _direction;

    private float _targetAngle;

    private float _timer;

    public override void RabbitCollisionEnter(Rabbit rabbit)
    {
        if (IsMoveing == false)
        {
            HandleMove(rabbit);
        }
    }

    public override void Reset()
    {
        base.Reset();
        StopMove();
    }

    private void StopMove()
    {
        // A zero timer means idle, and FixedUpdate no longer moves the stone.
        _timer = 0;
    }

    private void OnEnable()
    {
        // Needs a Rigidbody2D on the same object; it is fetched again on each enable.
        _rigidbody = GetComponent<Rigidbody2D>();
    }

    private void HandleMove(Rabbit rabbit)
    {
        _direction = GetMoveDirection(rabbit);
        // Facing left spins positive (counterclockwise); facing right spins negative.
        _angleDirection = rabbit.MoveModel.IsForwardLeft ? 1 : -1;
        _timer = _moveDuration;
    }

    private Vector2 GetMoveDirection(Rabbit rabbit)
    {
        return rabbit.MoveModel.IsForwardLeft ? Vector2.left : Vector2.right;
    }

    /// <summary>
    /// Each step moves and turns by speed times step time. With the defaults, the slide lasts 2
    /// seconds, covering about 2 units and turning about 120 degrees.
    /// </summary>
    private void FixedUpdate()
    {
        if (_timer > 0)
        {
            _rigidbody.position += _direction * _positionSpeed * Time.fixedDeltaTime;
            _rigidbody.rotation += _angleDirection * _rotationLerpSpeed * Time.fixedDeltaTime;
            _timer -= Time.fixedDeltaTime;
        }
    }

    private bool IsMoveing
    {
        get { return _timer > 0; }
    }
}
