/*
 * Moves the gameplay camera toward a target point that tracks the rabbit. Each LateUpdate takes
 * the target x from the rabbit's x, clamped to a range computed in OnInit from the camera's view
 * width. The target y is only replaced when a rabbit height event finds the rabbit outside a band
 * relative to the camera. The camera then eases toward the target and sets the model's moving
 * flag, which clears once the camera is within 0.1 units.
 */
using Garlalor;
using Prime31;
using UnityEngine;

public class CameraFollowController : ElementBehavior<InGameCamera>, IObjectInspectable
{
	[SerializeField]
	private float _viewMaxX;

	[SerializeField]
	private Vector2 _cameraToTargetMaxAndMinY;

	[SerializeField]
	private float _positionYLerpSpeed = 2f;

	[SerializeField]
	private float _positionXLerpSpeed = 2f;

	[SerializeField]
	private float _normalYOffset = 8.4f;

	[SerializeField]
	private float _ipadYOffset = 5.3f;

	private Vector3 _currentTargetPosition;

	private Transform _ball;

	private Transform _transform;

	/// <summary>
	/// Symmetric x limits, computed once in OnInit, so they must exist before Reset or LateUpdate
	/// runs.
	/// </summary>
	private Vector2 _maxMoveX;

	private Transform RabbitTransform
	{
		get
		{
			if (_ball == null)
			{
				_ball = base.Context.Rabbit.transform;
			}
			return _ball;
		}
	}

	public void Reset()
	{
		_currentTargetPosition = new Vector3(GetX(RabbitTransform.position.x), _normalYOffset, _transform.position.z);
		_transform.position = _currentTargetPosition;
	}

	private float GetX(float x)
	{
		return Mathf.Clamp(x, _maxMoveX.x, _maxMoveX.y);
	}

	protected override void OnInit()
	{
		_transform = base.Context.Transform;
		_maxMoveX = GetMaxMoveX();
	}

	private void OnEnable()
	{
		base.Context.Rabbit.Model.OnArriveYValueChange += ArriveYValueChange;
	}

	private void OnDisable()
	{
		base.Context.Rabbit.Model.OnArriveYValueChange -= ArriveYValueChange;
	}

	private void ArriveYValueChange(float value)
	{
		float y = _transform.position.y;
		float y2 = RabbitTransform.position.y;
		// The vector's x holds the upper bound and y the lower bound of the rabbit-minus-camera
		// height difference. The new target y is the event value plus the device offset, not the
		// rabbit's current y.
		if (y2 - y < _cameraToTargetMaxAndMinY.y || y2 - y > _cameraToTargetMaxAndMinY.x)
		{
			_currentTargetPosition = new Vector3(_transform.position.x, value + GetYOffset(), _transform.position.z);
			base.Context.Model.IsMoveing = true;
		}
	}

	private void LateUpdate()
	{
		UpdateHorizontalPosition();
		UpdatePosition();
	}

	private void UpdateHorizontalPosition()
	{
		float x = GetX(RabbitTransform.position.x);
		_currentTargetPosition = new Vector3(x, _currentTargetPosition.y, _currentTargetPosition.z);
	}

	private void UpdatePosition()
	{
		// 0.01 is the squared distance, so the camera stops within 0.1 units, and setting the flag
		// false fires the model's completion event.
		if (IsTooNear())
		{
			base.Context.Model.IsMoveing = false;
			return;
		}
		// Time.deltaTime times the speed is the fraction covered each frame, giving an easing
		// approach rather than a constant speed.
		float x = Mathf.Lerp(_transform.position.x, _currentTargetPosition.x, _positionXLerpSpeed * Time.deltaTime);
		float y = Mathf.Lerp(_transform.position.y, _currentTargetPosition.y, _positionYLerpSpeed * Time.deltaTime);
		_transform.position = new Vector3(x, y, _transform.position.z);
	}

	private bool IsTooNear()
	{
		return (_transform.position - _currentTargetPosition).sqrMagnitude < 0.01f;
	}

	private float GetYOffset()
	{
		return (!ScreenSizeFitter.IsIPad) ? _normalYOffset : _ipadYOffset;
	}

	private Vector2 GetMaxMoveX()
	{
		float orthographicSize = base.Context.ThisCamera.orthographicSize;
		// Example: orthographic size 14.6 and aspect 0.5 give a half-width of 7.3; with view max
		// 10 the camera x is clamped to -2.7 to 2.7. A view max below the half-width locks x at 0.
		float num = (float)Screen.width / (float)Screen.height;
		float num2 = num * orthographicSize;
		float num3 = Mathf.Max(0f, _viewMaxX - num2);
		return new Vector2(0f - num3, num3);
	}
}
