/*
 * A platform that shuttles between two offsets from its start position, along x when IsHorizontal
 * is set and along y otherwise. Start records both end points once, from the current position and
 * Range. Update then moves toward the current target at _moveSpeed, and on arrival swaps to the
 * other end and pauses for _waitTime. ParseToData and WriteDataTo append and read its three
 * parameters after the base fields.
 */
using Prime31;
using UnityEngine;

public class FloorMoving : LevelComponentBase
{
    [HideInInspector][SerializeField] public bool IsHorizontal;

    [SerializeField] public Vector2 Range = new Vector2(-1f, 1f);
    [SerializeField] private float _moveSpeed = 5f;
    [SerializeField] private float _waitTime = 1f;

    private Vector3 _leftPosition;
    private Vector3 _rightPosition;
    private Transform _transform;
    private float _waitTimer;
    private Vector3 _target;

    public override LevelComponentData ParseToData()
    {
        LevelComponentData data = base.ParseToData();
        // Parameter layout: [0] direction flag (1 horizontal, -1 vertical), [1] Range.x, [2]
        // Range.y. WriteDataTo reads the same indexes, so the two methods must change together.
        data.Parameters.Add(IsHorizontal ? 1f : -1f);
        data.Parameters.Add(Range.x);
        data.Parameters.Add(Range.y);
        return data;
    }

    public override void WriteDataTo(LevelComponentData data)
    {
        base.WriteDataTo(data);
        IsHorizontal = data.Parameters[0] > 0f;
        Range = new Vector2(data.Parameters[1], data.Parameters[2]);
    }

    private void Start()
    {
        Record();
    }

    private void Update()
    {
        if (_waitTimer > 0)
        {
            _waitTimer -= Time.deltaTime;
            return;
        }

        _transform.position = Vector3.MoveTowards(_transform.position, _target, _moveSpeed * Time.deltaTime);

        // Exact equality works because MoveTowards returns the target itself once the remaining
        // distance fits within one step.
        if (_transform.position == _target)
        {
            _target = _target == _leftPosition ? _rightPosition : _leftPosition;
            _waitTimer = _waitTime;
        }
    }

    private void Record()
    {
        _waitTimer = 0;
        _transform = transform;

        if (IsHorizontal)
        {
            // For example, a start x of 3 with Range (-1, 1) gives end points at x 2 and x 4, and
            // the platform heads to x 2 first.
            _leftPosition = _transform.position + new Vector3(Range.x, 0f, 0f);
            _rightPosition = _transform.position + new Vector3(Range.y, 0f, 0f);
        }
        else
        {
            _leftPosition = _transform.position + new Vector3(0f, Range.x, 0f);
            _rightPosition = _transform.position + new Vector3(0f, Range.y, 0f);
        }

        _target = _leftPosition;
    }
}
