// Stand-in for DOTween's DOTween class; the engine loop ticks the running tweens once per frame.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public static class DOTween
	{
		private static readonly List<Tween> _running = new List<Tween>();

		public static Sequence Sequence()
		{
			return Run(new Sequence());
		}

		internal static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> begin)
		{
			return Run(new Tweener(target, duration, begin));
		}

		internal static void Remove(Tween tween)
		{
			_running.Remove(tween);
		}

		// A tween starts on the first Tick after it was made; one whose target was destroyed stops quietly.
		internal static void Tick(float dt)
		{
			foreach (Tween tween in _running.ToArray())
			{
				if (tween.Done)
				{
					continue;
				}

				if (tween.TargetDestroyed)
				{
					tween.Done = true;
				}
				else
				{
					tween.Goto(tween.Elapsed + dt);
				}
			}

			_running.RemoveAll(tween => tween.Done);
		}

		private static T Run<T>(T tween) where T : Tween
		{
			_running.Add(tween);
			return tween;
		}
	}
}
