// Stand-in for DOTween's TweenSettingsExtensions.
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.OnCompleteCallback = action;
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t)
		{
			DOTween.Remove(t);
			s.Add(t);
			return s;
		}

		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			s.AddInterval(interval);
			return s;
		}
	}
}
