/*
 * Sets the target camera's orthographic size once in Awake from inspector values. Android uses a
 * single value, while every other platform picks the value for the iOS device type that
 * ScreenSizeFitter reports.
 */
using UnityEngine;

public class InGameCameraSizeFitter : MonoBehaviour
{
	[SerializeField]
	private Camera _target;

	[Header("IOS")]
	[SerializeField]
	private float _iphone6 = 14.6f;

	[SerializeField]
	private float _iphoneX = 17.7f;

	[SerializeField]
	private float _ipad = 11.08f;

	[Header("Andoird")]
	[SerializeField]
	private float _android = 14.6f;

	private void Awake()
	{
		float orthographicSize = 0f;
		if (Application.platform == RuntimePlatform.Android)
		{
			orthographicSize = HandleAndorid();
		}
		else
		{
			orthographicSize = HandleIOS();
		}
		_target.orthographicSize = orthographicSize;
	}

	private float HandleIOS()
	{
		// A device type outside the three listed cases leaves the size at 0.
		float result = 0f;
		switch (ScreenSizeFitter.DeviceType)
		{
		case ScreenSizeFitter.IOSDeviceType.IPad:
			result = _ipad;
			break;
		case ScreenSizeFitter.IOSDeviceType.IPhone6:
			result = _iphone6;
			break;
		case ScreenSizeFitter.IOSDeviceType.IPhoneX:
			result = _iphoneX;
			break;
		}
		return result;
	}

	private float HandleAndorid()
	{
		return _android;
	}
}
