// Stand-in for UnityEngine's Random.
namespace UnityEngine
{
	public static class Random
	{
		private static readonly System.Random _random = new System.Random();

		public static float Range(float minInclusive, float maxInclusive)
		{
			// NextSingle stays below 1, so maxInclusive itself is never returned, unlike Unity.
			return minInclusive + (maxInclusive - minInclusive) * _random.NextSingle();
		}
	}
}
