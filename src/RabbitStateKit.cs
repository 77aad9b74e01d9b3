/*
 * Defines the rabbit's four states for a state machine. Each begin switches the rabbit's
 * controllers and views on or off for that phase. Standby resets all models, starts ground
 * handling and turns movement, input and views off. Playing turns movement, input and views on.
 * Stop halts movement, input and ground following but keeps audio. Dead stops input and views and
 * plays the death sound and animation.
 */
using DG.Tweening;
using Prime31.StateKit;
using UnityEngine;

public class RabbitDeadState : SKState<Rabbit>
{
    public override void begin()
    {
        // RabbitMove is not deactivated in this state, so the horizontal step is zeroed to stop
        // sideways motion.
        _context.MoveModel.HorizontalMoveDistance = 0;
        _context.GetController<RabbitInputController>().Deactivate();
        _context.GetView<RabbitEffect>().Deactivate();
        // The death sound is a direct call rather than an event, and it is requested before the
        // audio view is deactivated.
        _context.GetView<RabbitAudio>().PlayDeadAudio();
        _context.GetView<RabbitAudio>().Deactivate();
        _context.GetView<RabbitAnim>().Deactivate();
        _context.GetView<RabbitAnim>().PlayDeadAnim();
    }

    public override void end()
    {
        _context.GetView<RabbitAnim>().EndDeadAnim();
    }
}

public class RabbitPlayingState : SKState<Rabbit>
{
    public override void begin()
    {
        _context.GetController<RabbitMove>().Activate();
        _context.GetController<RabbitInputController>().Activate();
        _context.GetView<RabbitEffect>().Activate();
        _context.GetView<RabbitAudio>().Activate();
        _context.GetView<RabbitAnim>().Activate();
        _context.MoveModel.IsNeedJumpLastFrame = true;
    }

    public override void end()
    {
    }
}

public class RabbitStandbyState : SKState<Rabbit>
{
    public override void begin()
    {
        _context.ResetAllModels();
        _context.GetController<RabbitMove>().Deactivate();
        _context.GetController<RabbitInputController>().Deactivate();
        _context.GetController<RabbitGround>().Activate();
        _context.GetController<RabbitGroundObjectUpdater>().Activate();
        _context.GetView<RabbitEffect>().Deactivate();
        _context.GetView<RabbitAudio>().Deactivate();
        _context.GetView<RabbitAnim>().Deactivate();
    }

    public override void end()
    {
    }
}

public class RabbitStopState : SKState<Rabbit>
{
    public override void begin()
    {
        _context.GetController<RabbitMove>().Deactivate();
        _context.GetController<RabbitInputController>().Deactivate();
        // RabbitGround is left running, but the rabbit no longer follows moving ground once this
        // updater stops.
        _context.GetController<RabbitGroundObjectUpdater>().Deactivate();
        _context.GetView<RabbitEffect>().Deactivate();
        _context.GetView<RabbitAudio>().Activate();
    }

    private void MoveToPointComplete()
    {
    }

    public override void end()
    {
    }
}
