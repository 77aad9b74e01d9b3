/*
 * Moves the rabbit each physics step unless it is frozen. Each step applies gravity, the wall-hit
 * and standing-speed resets, jump start and held-jump boost, and the mushroom bounce. It then
 * moves the Rigidbody by the horizontal step plus YVelocity times fixedDeltaTime. Flags that other
 * components set on the move model are cleared here once read, so each one acts only once.
 */
using Garlalor;
using Velletec;
using Prime31;
using UnityEngine;

public class RabbitMove : ElementBehavior<Rabbit>, IObjectInspectable
{
    private RabbitModel _model;
    private RabbitMoveModel _moveModel;
    private Transform _transform;
    
    [SerializeField] public float Gravity = 9.8f;
    [SerializeField] private float _jumpSpeed = 5f;
    [SerializeField] private float _mushRoomJumpSpeedMutiple = 2;
    [SerializeField] private float _holdValidTime = 0.4f;
    [SerializeField] private float _upAcceleration = 0.5f;
    [SerializeField] private float _maxDownSpeed = -10f;

    private float _jumpHoldTimer;

    protected override void OnInit()
    {
        _model = Context.Model;
        _moveModel = Context.MoveModel;
        _transform = Context.Transform;
    }

    private void FixedUpdate()
    {
        // Later steps overwrite YVelocity, so this order decides who wins. A wall hit cancels that
        // step's gravity change, and a mushroom bounce replaces any jump speed set just before it.
        if (_moveModel.IsFreezing == false)
        {
            UpdateGravity();
            UpdateCollideWall();
            UpdateJump();
            UpdateTouchMushroom();
            DoMove();
        }
    }

    private void UpdateJump()
    {
        if (Context.MoveModel.NeedSetStandingFloorSpeed == true)
        {
            Context.MoveModel.NeedSetStandingFloorSpeed = false;
            _moveModel.YVelocity = 0;
        }

        // A jump starts on any grounded step with the button down, so holding the button through a
        // landing jumps again at once.
        if (_moveModel.IsGrounded && _model.IsInputTouching)
        {
            _moveModel.YVelocity = _jumpSpeed;
            _model.OnJumpStart();
            _jumpHoldTimer = 0;
        }

        // While the button is held during a rise, speed grows by _upAcceleration per second for up
        // to _holdValidTime. With the defaults, 0.5 × 0.4 adds at most about 0.2 extra speed.
        if (_moveModel.IsGrounded == false && _jumpHoldTimer <= _holdValidTime && _model.TouchHoldTime > 0)
        {
            _moveModel.YVelocity += _upAcceleration * Time.fixedDeltaTime;
            _jumpHoldTimer += Time.fixedDeltaTime;
        }
    }

    private void UpdateTouchMushroom()
    {
        if (Context.MoveModel.IsTouchMoshroom == true)
        {
            _moveModel.YVelocity = _jumpSpeed * _mushRoomJumpSpeedMutiple;
            Context.MoveModel.IsTouchMoshroom = false;
        }
    }

    private void UpdateCollideWall()
    {
        if (Context.MoveModel.IsCollideWall == true)
        {
            _moveModel.YVelocity = 0;
            Context.MoveModel.IsCollideWall = false;
        }
    }

    private void DoMove()
    {
        // HorizontalMoveDistance is already a per-step distance, so unlike the vertical part it is
        // not scaled by time.
        var targetPositionX = _transform.position.x + _moveModel.HorizontalMoveDistance;
        var targetPositionY = _transform.position.y + _moveModel.YVelocity * Time.fixedDeltaTime;

        var position = new Vector3(targetPositionX, targetPositionY, 0);

        Context.Rigidbody.position = position;
    }

    /// <summary>
    /// Gravity is an acceleration, scaled by fixedDeltaTime like the hold boost, and the result is
    /// floored at _maxDownSpeed. With defaults, 5 loses 0.196 a step and tops out after about 0.5 s.
    /// </summary>
    private void UpdateGravity()
    {
        if (_moveModel.IsGrounded == false)
        {
            _moveModel.YVelocity = Mathf.Max(_maxDownSpeed, _moveModel.YVelocity - Gravity * Time.fixedDeltaTime);
        }
    }
}
