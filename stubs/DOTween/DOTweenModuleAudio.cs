// Stand-in for DOTween's audio module.
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTweenModuleAudio
	{
		public static Tweener DOFade(this AudioSource target, float endValue, float duration)
		{
			return DOTween.To(target, duration, () =>
			{
				float from = target.volume;
				// Linear here, unlike DOTween's default OutQuad ease.
				return progress => target.volume = Mathf.Lerp(from, endValue, progress);
			});
		}
	}
}
