/*
 * Checks the path from launch to Home, the language switch and the sound switch, using the logged
 * output, button states and the music source.
 */
using UnityEngine;
using UnityEngine.UI;
using Velletec;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void StartGoesFromSplashThroughTheBasicSceneToHome()
    {
        Launch();

        Assert.Equal("Home", Scene);
        Assert.True(Object("Home/HomeScreen").activeSelf);
        Assert.True(App.Instance.SceneManager.BasicSceneLoaded);
        // Launch must log the banner call and write nothing to standard error.
        Assert.Contains("Show banner Nullable", Log.ToString());
        Assert.Equal("", Errors.ToString());

        Quit();
        // Quitting sets the audio manager's quitting flag and logs the app's destroy message.
        Assert.True(MonoSingleton<AudioManager>.IsQuiting);
        Assert.Contains("App destory.", Log.ToString());
    }

    [Fact]
    public void LanguageChoiceIsShownAndKeptAcrossALaunch()
    {
        Launch();
        Do("click Home/HomeScreen/BtnLanguageCH");

        // The chosen language's button is turned off and labels switch to Chinese.
        Assert.False(Object("Home/HomeScreen/BtnLanguageCH").GetComponent<Button>().interactable);
        Assert.Equal("开始游戏", TextOf("Home/HomeScreen/BtnStartGame/Label"));

        Quit();
        // The relaunch keeps the same save folder, so the language choice must come back from
        // saved data.
        Launch();
        Assert.Equal(LanguageType.Chinese, App.Instance.Model.Language);
        Assert.True(Object("Home/HomeScreen/BtnLanguageEN").GetComponent<Button>().interactable);
    }

    [Fact]
    public void SoundSwitchStopsAndResumesTheMusic()
    {
        Launch();
        var music = Object("BasicComponent/AudioManager/BgmSource").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);

        Do("click Home/HomeScreen/BtnSound");
        Assert.False(AudioManager.Instance.IsOpen);
        Assert.False(music.isPlaying);

        Do("click Home/HomeScreen/BtnSound");
        Assert.True(music.isPlaying);
    }
}
