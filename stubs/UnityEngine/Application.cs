// Stand-in for UnityEngine's Application.
using System;
using System.IO;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public enum RuntimePlatform
	{
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		private static string _persistentDataPath;

		public static string LastOpenedUrl;

		public static event Action quitting;

		public static int targetFrameRate { get; set; } = -1;

		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.IPhonePlayer;

		/// <summary>
		/// A writable folder, by default "persistent" beside the program; settable for tests.
		/// </summary>
		public static string persistentDataPath
		{
			get { return _persistentDataPath ?? (persistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent")); }
			set
			{
				Directory.CreateDirectory(value);
				_persistentDataPath = value;
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
			LastOpenedUrl = url;
		}

		/// <summary>
		/// Sends OnApplicationQuit, raises quitting, then destroys every object.
		/// </summary>
		public static void Quit()
		{
			Player.Quit();
			quitting?.Invoke();
			Player.DestroyAll(true);
		}
	}
}
