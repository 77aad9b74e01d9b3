// Stand-in for UnityEngine.SceneManagement's SceneManager and Scene (scenes are host builders run by Player).
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single
	}

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Player._sceneName };
		}

		/// <summary>
		/// Loads at the end of the frame; an unregistered name is logged as an error.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			Player.LoadScene(sceneName);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Player.LoadScene(sceneName);
		}
	}
}
