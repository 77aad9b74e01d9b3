/*
 * Keeps the dead trigger just below the bottom edge of the gameplay camera's view every frame, and
 * shows the trigger only while this controller is enabled.
 */
using Garlalor;
using UnityEngine;

public class InGameDeadTriggerController : ElementBehavior<InGame>
{
	[SerializeField]
	private Transform _deadTrigger;

	private Transform _cameraTransform;

	[SerializeField]
	private float _downOffset = 0.5f;

	private void OnEnable()
	{
		FitDeadTrigger();
		_deadTrigger.gameObject.SetActive(value: true);
	}

	private void OnDisable()
	{
		_deadTrigger.gameObject.SetActive(value: false);
	}

	private void Update()
	{
		FitDeadTrigger();
	}

	private void FitDeadTrigger()
	{
		// Example: camera y 20, orthographic size 14.6 and offset 0.5 put the trigger at y 4.9,
		// directly under the camera's x.
		float y = base.Context.InGameCamera.Transform.position.y - base.Context.InGameCamera.ThisCamera.orthographicSize - _downOffset;
		_deadTrigger.position = new Vector3(base.Context.InGameCamera.Transform.position.x, y, base.Context.InGameCamera.Transform.position.z);
	}
}
