/*
 * Tracks current and previous scene names around scene loads. LoadBasicScene records the active
 * scene before loading the basic scene. BasicSceneLoadComplete then either starts the last played
 * level or returns to that recorded scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManager
{
	public SceneManager(string currentSceneName)
	{
		this.CurrentScene = currentSceneName;
		this.PreviousScene = string.Empty;
	}


	public string CurrentScene { get; private set; }

	public string PreviousScene { get; private set; }

	public static string BasicSceneName = "BasicComponent";

	public bool BasicSceneLoaded { get; private set; }

	public string BeforeBasicSceneName { get; private set; }

	public void LoadBasicScene()
	{
		BeforeBasicSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		LoadScene(BasicSceneName);
	}


	public void BasicSceneLoadComplete( )
	{
		BasicSceneLoaded = true;

		// Coming from "LevelStage", the level is restarted instead of reloading the scene.
		if (App.Instance.SceneManager.BeforeBasicSceneName == "LevelStage")
		{
			App.Instance.StartLevel(PlayerDataStorage.GetLastTimeLevelNumber());
		}
		else
		{
			// With no recorded scene, "Home" is loaded instead.
			if (string.IsNullOrEmpty(BeforeBasicSceneName))
			{
				BeforeBasicSceneName = "Home";
			}

			LoadScene(BeforeBasicSceneName);
		}
	}

	public void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
	{
		// Names are updated before the load call, so PreviousScene holds the scene being left.
		PreviousScene = CurrentScene;
		CurrentScene = sceneName;
		UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName, mode);
	}
}
