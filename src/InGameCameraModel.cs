/*
 * Camera state shared with the controllers: a moving flag that raises OnCamerMoveCompleted only
 * when it changes from true to false.
 */
using Garlalor;
using System;
using UnityEngine;

public class InGameCameraModel : ElementModel
{
	private bool _isMoving;

	/// <summary>
	/// The empty default lets the setter invoke it without a null check.
	/// </summary>
	public Action OnCamerMoveCompleted = delegate
	{
	};

	public bool IsMoveing
	{
		get
		{
			return _isMoving;
		}
		set
		{
			if (_isMoving != value)
			{
				_isMoving = value;
				if (!_isMoving)
				{
					OnCamerMoveCompleted();
				}
			}
		}
	}

	public InGameCameraModel()
	{
		Reset();
	}

	public override void Reset()
	{
		IsMoveing = false;
	}
}
