// Stand-in for DOTween's ShortcutExtensions on Transform.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		// Turns the world rotation the short way round on each axis.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			// Linear, and without DOTween's optional RotateMode, whose Fast default this short-way
			// turn matches.
			return DOTween.To(target, duration, () =>
			{
				Vector3 from = target.eulerAngles;
				Vector3 change = new Vector3(ShortTurn(from.x, endValue.x), ShortTurn(from.y, endValue.y), ShortTurn(from.z, endValue.z));
				return progress => target.eulerAngles = progress >= 1f ? endValue : from + change * progress;
			});
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOTween.To(target, duration, () =>
			{
				Vector3 from = target.localScale;
				Vector3 change = new Vector3(endValue, endValue, endValue) - from;
				return progress => target.localScale = from + change * progress;
			});
		}

		private static float ShortTurn(float from, float to)
		{
			float change = (to - from) % 360f;
			if (change > 180f)
			{
				return change - 360f;
			}

			return change < -180f ? change + 360f : change;
		}
	}
}
