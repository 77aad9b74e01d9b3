/*
 * Movement state shared by the rabbit's components. RabbitGround writes grounding, the ground
 * object and fall distance. RabbitInputController writes the horizontal step, and RabbitMove
 * writes the vertical speed. One-step flags such as IsCollideWall and NeedSetStandingFloorSpeed
 * are set by one component and cleared by RabbitMove.
 */
using Garlalor;
using UnityEngine;

public class RabbitMoveModel : ElementModel
{
    public System.Action OnTouchGround = delegate() { };
    
    public bool IsCollideWall { get; set; }
    public bool IsTouchMoshroom { get; set; }
    public bool IsNeedJumpLastFrame { get; set; }
    public bool NeedSetStandingFloorSpeed { get; set; }
    public float YVelocity { get; set; }
    /// <summary>
    /// Derived from YVelocity, so any positive speed counts as rising, and Reset clears it by
    /// zeroing YVelocity.
    /// </summary>
    public bool IsUping => YVelocity > 0;
    public bool IsGrounded { get; set; }
    public bool IsFreezing { get; set; }
    public bool IsForwardLeft { get; set; }
    public bool IsFallingHigh { get; set; }
    public float HorizontalMoveDistance { get; set; }
    public GameObject GroundObject { get; set; }
    public float DropDownDistance { get; set; }

    public override void Reset()
    {
        DropDownDistance = 0;
        GroundObject = null;
        IsFallingHigh = false;
        IsCollideWall = false;
        IsTouchMoshroom = false;
        IsNeedJumpLastFrame = false;
        NeedSetStandingFloorSpeed = false;
        YVelocity = 0;
        IsFreezing = false;
        IsGrounded = false;
    }
}
