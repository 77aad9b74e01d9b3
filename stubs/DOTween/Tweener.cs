// Stand-in for DOTween's Tweener: moves one value of a target linearly from where it was at start.
using System;

namespace DG.Tweening
{
	public class Tweener : Tween
	{
		private readonly UnityEngine.Object _target;
		private readonly Func<Action<float>> _begin;
		private Action<float> _apply;

		// begin reads the start value and returns the setter for a progress of 0..1.
		internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> begin)
		{
			_target = target;
			Duration = duration;
			_begin = begin;
		}

		internal override bool TargetDestroyed
		{
			get { return _target == null; }
		}

		internal override void Begin()
		{
			_apply = _begin();
		}

		internal override void Apply(float progress)
		{
			_apply(progress);
		}
	}
}
