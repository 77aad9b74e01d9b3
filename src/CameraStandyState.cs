/*
 * Entering the standby state activates the follow and background controllers.
 */
using Prime31.StateKit;

public class CameraStandyState : SKState<InGameCamera>
{
	public override void begin()
	{
		_context.GetController<CameraFollowController>().Activate();
		_context.GetController<CameraBackgroundController>().Activate();
	}
}
