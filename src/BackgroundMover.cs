/*
 * Moves this object vertically by _scale times the target's vertical movement since enable,
 * leaving x and z at their enable-time values.
 */
using UnityEngine;

public class BackgroundMover : MonoBehaviour
{
	[SerializeField]
	private float _scale;

	[SerializeField]
	private Transform _target;

	Vector3 _originTargetPosition;
	Vector3 _originPosition;

	void OnEnable()
	{
		_originTargetPosition = _target.position;
		_originPosition = this.transform.position;
	}

	void Update()
	{
		float differenceY = _target.position.y - _originTargetPosition.y;
		this.transform.position = _originPosition + differenceY * _scale * Vector3.up;
	}

}
