/*
 * A seesaw that tilts toward whichever side the rabbit lands on. A collision converts the rabbit's
 * position into board-local space. When the hit side differs from the current tilt, Change rotates
 * the board with DOTween to the opposite ±_angle over _rotateTime, and _isChanging ignores
 * collisions until the tween ends. IsLeft sets the initial tilt and is stored as the one data
 * parameter.
 */
using UnityEngine;
using DG.Tweening;
using Prime31;

public class FloorTeeterboard : LevelComponentBase
{
    [SerializeField] private float _angle = 30f;
    [SerializeField] private float _rotateTime = 1f;
    [SerializeField] public bool IsLeft;

    private bool _isChanging;
    private Transform _transform;

    private bool IsBoardLeft
    {
        get
        {
            // Left tilt means a z rotation of +_angle. Any other angle reads as right, including
            // -_angle, which eulerAngles reports in the 0–360 range (330 for the default 30).
            return Mathf.Approximately(_transform.eulerAngles.z, _angle);
        }
    }

    public override LevelComponentData ParseToData()
    {
        LevelComponentData data = base.ParseToData();
        data.Parameters.Add(IsLeft ? 1 : -1);
        return data;
    }

    public override void WriteDataTo(LevelComponentData data)
    {
        base.WriteDataTo(data);
        IsLeft = data.Parameters[0] > 0;
        // Applied at once, so a loaded board shows its saved tilt.
        MakeDefault();
    }

    public override void RabbitCollisionEnter(Rabbit rabbit)
    {
        if (_isChanging)
        {
            return;
        }

        Vector3 p = _transform.InverseTransformPoint(rabbit.transform.position);
        // A negative local x means the rabbit is on the board's left half.
        HandleRabbitTap(p.x < 0f);
    }

    private void Start()
    {
        _transform = transform;
        _isChanging = false;
    }

    private void HandleRabbitTap(bool tapLeft)
    {
        if (tapLeft != IsBoardLeft)
        {
            Change();
        }
    }

    [MakeButton]
    private void MakeDefault()
    {
        transform.eulerAngles = Vector3.forward * (IsLeft ? _angle : -_angle);
    }

    [MakeButton]
    private void Change()
    {
        float angle = IsBoardLeft ? -_angle : _angle;
        Vector3 euler = Vector3.forward * angle;
        _isChanging = true;
        _transform.DORotate(euler, _rotateTime)
            .OnComplete(() => { _isChanging = false; });
    }
}
