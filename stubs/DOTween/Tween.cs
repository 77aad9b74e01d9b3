// Stand-in for DOTween's Tween, the base of tweeners and sequences.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal TweenCallback OnCompleteCallback;
		internal float Duration;
		internal float Elapsed;
		internal bool Done;
		private bool _started;

		internal abstract bool TargetDestroyed { get; }

		internal abstract void Begin();

		internal abstract void Apply(float progress);

		// Moves the tween to the given time since its start and completes it once it reached its end.
		internal void Goto(float time)
		{
			if (!_started)
			{
				_started = true;
				Begin();
			}

			Elapsed = time;
			Apply(Duration > 0f ? Math.Min(time / Duration, 1f) : 1f);
			if (time >= Duration)
			{
				Complete();
			}
		}

		internal void Complete()
		{
			Done = true;
			if (OnCompleteCallback == null)
			{
				return;
			}

			try
			{
				OnCompleteCallback();
			}
			catch (Exception exception)
			{
				Debug.LogException(exception);
			}
		}
	}
}
