/*
 * Builds the app-wide models once, in the singleton's private constructor, and drives scene
 * changes. The constructor links Statistics to the ad model, so each counted level also raises the
 * ad counter. Every scene switch goes through TransitionManager.Transition with 0.5 on both sides
 * of the callback, and the scene load is that callback, so the transition invokes it rather than
 * the load running at once.
 */
using Garlalor;
using Velletec;
using UnityEngine;
using UnityEngine.SceneManagement;

public class App : Garlalor.Utils.Singleton<App>
{
    public AppModel Model { get; private set; }

    public SceneManager SceneManager { get; private set; }

    public AppStatistics Statistics { get; private set; }
    
    public AppAdModel ADModel { get; private set; }

    public static string HomeSceneName = "Home"; 
    public static string LevelSceneName = "LevelStage"; 
    public static string LevelFactory = "LevelFactory"; 
    
    private App()
    {
        LDebug.Log("App instantiate.");
        Garlalor.Utils.Singleton<Garlalor.SceneElementManager>.Instance.Init();
        ThreadManagement.Initialize();
        Application.targetFrameRate = 60;
        Model = new AppModel();
        Statistics = new AppStatistics();
        ADModel = new AppAdModel ();
        // Subscribed once here, so every AddPlayLevelTime call adds one to AccumulatePlayAdCount.
        Statistics.OnPlayTimeAdd += ADModel.AddAccumulateCount;
        SceneManager = new SceneManager(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    protected override void OnDispose()
    {
        base.OnDispose();
        LDebug.Log("App destory.");
    }

    public void StartLevel (int levelNumber)
    {
        LDebug.Log ("start level" + levelNumber);
        // The model is updated before the transition starts, so EnterLevelNumber and
        // CurrentLevelItem are already set when the level scene loads.
        Model.StartLevel (levelNumber);
        MonoSingleton<TransitionManager>.Instance.Transition (.5f, () => {
            SceneManager.LoadScene (LevelSceneName);
        }, .5f);
    }

    public void InToHomeScene ()
    {
        LDebug.Log ("Exit level");
        MonoSingleton<TransitionManager>.Instance.Transition (.5f, () => {
            SceneManager.LoadScene (HomeSceneName);
        }, .5f);
    }

    public void EnterMapFactory ()
    {
        MonoSingleton<TransitionManager>.Instance.Transition (.5f, () => {
            SceneManager.LoadScene (LevelFactory);
        }, .5f);
    }
}
