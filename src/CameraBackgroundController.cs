/*
 * Cross-fades a list of background sky sprites as the rabbit's reported arrival height moves
 * across the middle of the level. On enable it measures half the highest level-component y, shows
 * only the first sky and subscribes to the rabbit model's height event. Each crossing moves to the
 * next sky, fading it in and the rest out with DOTween.
 */
using DG.Tweening;
using Garlalor;
using System.Collections.Generic;
using UnityEngine;

public static class SpriteRendererExtension
{
	public static void SetAlpha(this SpriteRenderer target, float alpha)
	{
		target.color = new Color(target.color.r, target.color.g, target.color.b, alpha);
	}
}
public class CameraBackgroundController : ElementBehavior<InGameCamera>
{
	[SerializeField]
	private List<SpriteRenderer> _backSkys;

	private int _skyIndex;

	private float _halfMapDistance;

	[SerializeField]
	private float _fadeDuration = 2f;

	[SerializeField]
	private float _changeDistance = 4f;

	protected override void OnInit()
	{
	}

	private void OnEnable()
	{
		_halfMapDistance = GetHalfDistance();
		_skyIndex = 0;
		for (int i = 0; i < _backSkys.Count; i++)
		{
			_backSkys[i].SetAlpha((i != _skyIndex) ? 0 : 1);
		}
		base.Context.Rabbit.Model.OnArriveYValueChange += OnArriveYValueChange;
	}

	private void OnDisable()
	{
		base.Context.Rabbit.Model.OnArriveYValueChange -= OnArriveYValueChange;
	}

	private void OnArriveYValueChange(float yValue)
	{
		if (_skyIndex == 0)
		{
			// The threshold differs by direction: with half height 10 and change distance 4,
			// leaving sky 0 needs y above 14, and any other sky changes only when y drops below 6.
			if (yValue > _halfMapDistance + _changeDistance)
			{
				ChangeColor();
			}
		}
		else if (yValue < _halfMapDistance - _changeDistance)
		{
			ChangeColor();
		}
	}

	private float GetHalfDistance()
	{
		// The scan starts at 0, so if every component lies below y 0 the half distance stays 0.
		LevelComponentBase[] array = Object.FindObjectsOfType<LevelComponentBase>();
		float num = 0f;
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].transform.position.y > num)
			{
				num = array[i].transform.position.y;
			}
		}
		return num / 2f;
	}

	private void ChangeColor()
	{
		_skyIndex++;
		// Wraps past the last sky back to index 0, so with two skies the change toggles between
		// them.
		if (_skyIndex == _backSkys.Count)
		{
			_skyIndex = 0;
		}
		for (int i = 0; i < _backSkys.Count; i++)
		{
			if (_skyIndex == i)
			{
				_backSkys[i].DOFade(1f, _fadeDuration);
			}
			else
			{
				_backSkys[i].DOFade(0f, _fadeDuration);
			}
		}
	}
}
