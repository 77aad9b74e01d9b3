/*
 * A vertical moving platform that stays parked at its upper point until an organ trigger switches
 * it on. As an IOrgan, OrganTrigger enables the component so that Update starts cycling between
 * the lower and upper offsets, with _waitTime pauses at each end. Start and Reset disable it
 * again. OrganIDField is exposed as OrganID and saved as the third data parameter.
 */
using Prime31;
using UnityEngine;

public class FloorUpDownOrgan : LevelComponentBase, IOrgan
{
    [SerializeField] public Vector2 Range = new Vector2(-1f, 1f);
    [SerializeField] private float _moveSpeed = 5f;
    [SerializeField] private float _waitTime = 1f;

    [SerializeField] public int OrganIDField;

    private Vector3 _downPosition;
    private Vector3 _upPosition;
    private Transform _transform;
    private float _waitTimer;
    private Vector3 _target;


    public void OrganTrigger()
    {
        this.enabled = true;
        Debug.Log(" floor up down trigger");

    }

    /// <summary>
    /// Base Reset reactivates the object and returns it to its saved origin; disabling keeps it
    /// still until the next trigger.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        this.enabled = false;
    }

    public int OrganID
    {
        get
        {
            return OrganIDField;
        }
    }

    public override LevelComponentData ParseToData()
    {
        LevelComponentData data = base.ParseToData();
        data.Parameters.Add(Range.x);
        data.Parameters.Add(Range.y);
        data.Parameters.Add(OrganIDField);
        return data;
    }

    public override void WriteDataTo(LevelComponentData data)
    {
        base.WriteDataTo(data);
        Range = new Vector2(data.Parameters[0], data.Parameters[1]);
        // Data with only two parameters leaves OrganIDField unchanged; a stored float is truncated
        // to an int.
        if (data.Parameters.Count > 2)
        {
            OrganIDField = (int)data.Parameters[2];
        }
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
        _downPosition = _transform.position + new Vector3(0f, Range.x, 0f);
        _upPosition = _transform.position + new Vector3(0f, Range.y, 0f);
        _target = _downPosition;
        // Parking at the upper point with the component disabled means Update does nothing until
        // OrganTrigger; the first move then heads down to the lower point.
        _transform.position = _upPosition;
        this.enabled = false;
    }
}
