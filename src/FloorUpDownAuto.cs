/*
 * A platform that moves up and down continuously, starting at Start, between two vertical offsets
 * from its start position. It records the lower (Range.x) and upper (Range.y) points once and
 * heads to the lower one first. On each arrival it swaps targets and pauses for _waitTime. Range
 * is saved as two data parameters.
 */
using Prime31;
using UnityEngine;

public class FloorUpDownAuto : LevelComponentBase
{
    [SerializeField] public Vector2 Range = new Vector2(-1f, 1f);
    [SerializeField] private float _moveSpeed = 5f;
    [SerializeField] private float _waitTime = 1f;

    private Vector3 _downPosition;
    private Vector3 _upPosition;
    private Transform _transform;
    private float _waitTimer;
    private Vector3 _target;

    public override LevelComponentData ParseToData()
    {
        LevelComponentData data = base.ParseToData();
        data.Parameters.Add(Range.x);
        data.Parameters.Add(Range.y);
        return data;
    }

    public override void WriteDataTo(LevelComponentData data)
    {
        base.WriteDataTo(data);
        Range = new Vector2(data.Parameters[0], data.Parameters[1]);
    }

    private void Start()
    {
        Record();
    }

    private void Update()
    {
        // While the pause counts down the platform stays still; the frame after the timer reaches
        // zero or below, movement resumes.
        if (_waitTimer > 0)
        {
            _waitTimer -= Time.deltaTime;
            return;
        }

        _transform.position = Vector3.MoveTowards(_transform.position, _target, _moveSpeed * Time.deltaTime);

        if (_transform.position == _target)
        {
            _target = _target == _downPosition ? _upPosition : _downPosition;
            _waitTimer = _waitTime;
        }
    }

    private void Record()
    {
        _waitTimer = 0;
        _transform = transform;
        // For example, Range (-1, 1) from y 5 gives end points at y 4 and y 6.
        _downPosition = _transform.position + new Vector3(0f, Range.x, 0f);
        _upPosition = _transform.position + new Vector3(0f, Range.y, 0f);
        _target = _downPosition;
    }
}
