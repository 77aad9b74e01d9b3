// Stand-in for DOTween's sprite module.
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTweenModuleSprite
	{
		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return DOTween.To(target, duration, () =>
			{
				float from = target.color.a;
				return progress =>
				{
					Color color = target.color;
					// Linear here, unlike DOTween's default OutQuad ease.
					target.color = new Color(color.r, color.g, color.b, Mathf.Lerp(from, endValue, progress));
				};
			});
		}
	}
}
