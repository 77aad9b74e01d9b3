// Stand-in for UnityEngine's Time (advanced by Player.Step).
namespace UnityEngine
{
	public static class Time
	{
		internal static double _time;

		public static float deltaTime { get; internal set; }

		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float time
		{
			get { return (float)_time; }
		}

		public static int frameCount { get; internal set; }
	}
}
