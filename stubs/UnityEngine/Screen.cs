// Stand-in for UnityEngine's Screen: a portrait phone size, settable for tests.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 1080;

		public static int height { get; set; } = 1920;
	}
}
