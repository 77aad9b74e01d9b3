// Stand-in for DOTween's UI module.
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTweenModuleUI
	{
		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return DOTween.To(target, duration, () =>
			{
				float from = target.alpha;
				// Linear, unlike DOTween's OutQuad default.
				return progress => target.alpha = Mathf.Lerp(from, endValue, progress);
			});
		}
	}
}
