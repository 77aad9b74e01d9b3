// Stand-in for DOTween's Sequence: appended tweens and intervals played one after another.
using System.Collections.Generic;

namespace DG.Tweening
{
	public sealed class Sequence : Tween
	{
		private readonly List<KeyValuePair<float, Tween>> _items = new List<KeyValuePair<float, Tween>>();

		internal Sequence()
		{
		}

		internal void Add(Tween tween)
		{
			_items.Add(new KeyValuePair<float, Tween>(Duration, tween));
			Duration += tween.Duration;
		}

		internal void AddInterval(float interval)
		{
			Duration += interval;
		}

		internal override bool TargetDestroyed
		{
			get { return _items.Exists(item => item.Value.TargetDestroyed); }
		}

		internal override void Begin()
		{
		}

		internal override void Apply(float progress)
		{
			float time = progress >= 1f ? float.MaxValue : Elapsed;
			foreach (KeyValuePair<float, Tween> item in _items)
			{
				if (!item.Value.Done && item.Key <= time)
				{
					item.Value.Goto(time - item.Key);
				}
			}
		}
	}
}
