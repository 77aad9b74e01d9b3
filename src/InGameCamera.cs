/*
 * Scene element for the gameplay camera, with the rabbit injected. It creates its model, registers
 * the follow controller from this object and the background controller from a child, and adds the
 * Standby and Normal states with transitions both ways.
 */
using Garlalor;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class InGameCamera : GenericSceneElement<InGameCamera, CameraState>
{
	private Camera _camera;

	[InjectElement]
	public Rabbit Rabbit
	{
		get;
		private set;
	}

	public Transform Transform
	{
		get;
		private set;
	}

	public InGameCameraModel Model
	{
		get;
		private set;
	}

	protected override void OnInit(object data)
	{
		Model = new InGameCameraModel();
		Transform = GetComponent<Transform>();
		base.Controllers.Add(GetComponent<CameraFollowController>());
		base.Controllers.Add(GetComponentInChildren<CameraBackgroundController>());
		AddState(new CameraStandyState(), CameraState.Standby);
		AddState(new CameraMoveState(), CameraState.Normal);
		this.AddStateTransition<CameraStandyState, CameraMoveState>();
		this.AddStateTransition<CameraMoveState, CameraStandyState>();
	}

	public Camera ThisCamera
	{
		get
		{
			// Looked up on first use; RequireComponent ensures a Camera is attached.
			if (_camera == null)
			{
				_camera = GetComponent<Camera>();
			}
			return _camera;
		}
	}
}
