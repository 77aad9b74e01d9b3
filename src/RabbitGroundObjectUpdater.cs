/*
 * Keeps the rabbit on moving ground. Each frame, while the rabbit is grounded and not rising, it
 * moves the rabbit to GroundAttachTransform, which RabbitGround parents to the ground object on
 * landing.
 */
using UnityEngine;
using Garlalor;

public class RabbitGroundObjectUpdater : ElementBehavior<Rabbit>
{
    private RabbitMoveModel _moveModel;
    private Transform _groundObjTransform;

    protected override void OnInit()
    {
        _moveModel = Context.MoveModel;
    }

    private void Update()
    {
        if (NeedUpdate())
        {
            Context.Transform.position = Context.GroundAttachTransform.position;
        }
    }

    private bool NeedUpdate()
    {
        return _moveModel.IsGrounded && _moveModel.IsUping == false;
    }
}
