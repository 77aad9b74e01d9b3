// Stand-in for DOTween's TweenExtensions.
namespace DG.Tweening
{
	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			if (complete && !t.Done && !t.TargetDestroyed)
			{
				t.Goto(float.MaxValue);
			}

			t.Done = true;
		}
	}
}
