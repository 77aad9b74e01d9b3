/*
 * Drives the running game through typed host commands and checks the effects on saved data, scene
 * objects and logged output. The first fact steps through the debug pages by their labels:
 * removing ads, unlocking every level, adding coins, mailing the saved maps, and resetting. The
 * second starts from Splash with no time run and steps the clock, checking that scene pieces turn,
 * animate, return to their pool and follow the rabbit or camera. The third changes the static
 * Screen size and Application platform before each launch and puts them back in a finally block,
 * because later tests expect those defaults.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using Velletec;
using Xunit;

public class DebugTests : GameTest
{
    [Fact]
    public void DebugPagesRemoveAdsOpenLevelsAddCoinsMailMapsAndReset()
    {
        Launch();
        // Each "gui" line names a label on the debug GUI; GUILayout.Shown collects the labels
        // drawn, so the ad page's status line can be checked after the press.
        Do("gui AD", "gui Remove ad");
        Assert.True(Lei31AdManager.Instance.RemoveControl.IsAdRemoved);
        Assert.Contains(" ad removed:True", GUILayout.Shown);

        // The balance is read first, so the check is relative: 100 more than before, whatever the
        // fresh save starts with.
        int coins = App.Instance.Model.GoldCoinCount;
        Do("gui GoldenKey", "gui OpenAllLevel", "gui Add 100 Coin");
        Assert.Equal(333, PlayerDataStorage.GetPassMaxLevelNumber());
        Assert.Equal(coins + 100, App.Instance.Model.GoldCoinCount);

        // The bytes go straight into FactoryOutput's save folder; the mail link must carry each
        // file as its name, a newline and its Base64 text, which only shows once the URL is
        // unescaped.
        byte[] map = { 1, 2, 250, 251 };
        File.WriteAllBytes(Path.Combine(FactoryOutput.FilePath, "1.bytes"), map);
        // "guitext" fills the address field before the send button is pressed.
        Do("guitext maps@example.com", "gui Send map to mail address");
        Assert.StartsWith("mailto:maps@example.com?", Application.LastOpenedUrl);
        Assert.Contains("1.bytes:\n" + Convert.ToBase64String(map), Uri.UnescapeDataString(Application.LastOpenedUrl));

        // Reset also has to clear the pass level, coins and ad flag set by the earlier steps, not
        // only the map files.
        Do("gui Clear all edit map file", "gui Reset game");
        Assert.Empty(Directory.GetFiles(FactoryOutput.FilePath, "*.bytes"));
        Assert.Equal(0, PlayerDataStorage.GetPassMaxLevelNumber());
        Assert.Equal(0, PlayerDataStorage.GetGoldCoin());
        Assert.False(PlayerDataStorage.GetIsAdRemoved());

        // On Home the Rabbit page names the current rabbit but draws no IsGrounded line.
        Do("gui Rabbit");
        Assert.Contains("Current Rabbit:White Rabbit", GUILayout.Shown);
        Assert.DoesNotContain(GUILayout.Shown, label => label.StartsWith("IsGrounded"));
        // Errors collects everything written to standard error; an empty string means nothing was
        // reported during the whole run.
        Assert.Equal("", Errors.ToString());
    }

    [Fact]
    public void ScenePiecesTurnAnimateAndFollowInTheirScenes()
    {
        // A zero-second launch leaves the clock at the start, so RunUntil can watch the splash
        // hand over to Home frame by frame.
        Launch("Splash", 0);
        GameObject cloud = null;
        // cloud is assigned inside the condition so the found object is kept; if it never appears
        // within the 600 frames, cloud stays null and the next line throws.
        RunUntil(() => (cloud = Object("Home/HomeScreen/Cloud")) != null && cloud.activeInHierarchy);
        var animator = cloud.GetComponent<Animator>();
        Assert.False(animator.enabled);
        Transform sun = Object("Home/HomeScreen/Sun").transform;
        float angle = sun.localEulerAngles.z;
        Do("wait 1");
        Assert.True(animator.enabled);
        // The sun turns 30 degrees in one second; the modulo matches Euler angles wrapping, so a
        // start of 350 expects 20. Compared to three decimals.
        Assert.Equal((angle + 30) % 360, sun.localEulerAngles.z, 3);
        Assert.Equal(0f, ((RectTransform)Object("Home/HomeScreen/BtnSound").transform).anchoredPosition.y);

        GameObject dot = PoolManager.Instance.CreateObject(InkDotAnim.ID);
        var ink = dot.GetComponent<SpriteRenderer>();
        dot.GetComponent<InkDotAnim>().Play();
        // At 0.2 s the dot is part-grown; at 3.9 s it is full size and fading; by 4.5 s it is
        // inactive and back in the pool, so the next request returns the same object.
        Do("wait 0.2");
        Assert.InRange(dot.transform.localScale.x, 0.1f, 0.9f);
        Do("wait 3.7");
        Assert.Equal(1f, dot.transform.localScale.x, 3);
        Assert.InRange(ink.color.a, 0.1f, 0.9f);
        Do("wait 0.6");
        Assert.False(dot.activeSelf);
        Assert.Same(dot, PoolManager.Instance.CreateObject(InkDotAnim.ID));

        Do("click Home/HomeScreen/BtnStartGame", "wait 1", "click Home/RabbitLevelPanel/Entries/Entry01", "wait 1");
        Camera camera = Camera.main;
        // 14.6 is the camera size at the 1080×1920 iPhone settings that the last test restores.
        Assert.Equal(14.6f, camera.orthographicSize);
        // Following is switched off so the camera stays where the test puts it.
        camera.GetComponent<CameraFollowController>().enabled = false;
        camera.transform.position = new Vector3(0f, LevelPieces.GroundTop + 18.4f, -10f);
        Transform rabbit = Object("Rabbit").transform;
        rabbit.position += Vector3.right;
        Do("wait 0.1");
        // One frame later the far background is 5 units (18.4 − 13.4) below the camera's height.
        Assert.Equal(LevelPieces.GroundTop + 13.4f, Object("FarBackground").transform.position.y, 3);
        // The end animation's rabbit takes the moved rabbit's position within the same 0.1 s.
        Assert.Equal(rabbit.position, Object("EndLevelAnim/Rabbit_YY").transform.position);

        var digits = Object("InGame/PlayingUI/LevelDigits");
        // 105 fills all three digit images with sprites "1", "0", "5"; 40 hides the first digit
        // and shows "4" and "0" in the last two.
        digits.GetComponent<NumberSetter>().Set(105);
        Assert.Equal("1 0 5", string.Join(" ", Array.ConvertAll(digits.GetComponentsInChildren<Image>(), d => d.sprite.name)));
        digits.GetComponent<NumberSetter>().Set(40);
        Assert.False(Object("InGame/PlayingUI/LevelDigits/Digit1").activeSelf);
        Assert.Equal("4", Object("InGame/PlayingUI/LevelDigits/Digit2").GetComponent<Image>().sprite.name);
        Assert.Equal("0", Object("InGame/PlayingUI/LevelDigits/Digit3").GetComponent<Image>().sprite.name);

        int completed = 0;
        var endAnim = Object("EndLevelAnim").GetComponent<EndLevelAnim>();
        // The callback must not fire by 1.9 s but must have fired once by 2.9 s, with the director
        // left at time 2.0.
        endAnim.Play(() => completed++);
        Do("wait 1.9");
        Assert.Equal(0, completed);
        Do("wait 1");
        Assert.Equal(1, completed);
        Assert.True(endAnim.EndGameYY.enabled);
        Assert.Equal(2.0, Object("EndLevelAnim").GetComponent<PlayableDirector>().time);
    }

    [Fact]
    public void FittersFollowTheDeviceClass()
    {
        try
        {
            // The size is set before Launch so the fitters read it when the scene starts: at
            // 1125×2436 the sound button sits at -127 and the camera size becomes 17.7.
            Screen.width = 1125;
            Screen.height = 2436;
            Launch();
            Assert.Equal(-127f, ((RectTransform)Object("Home/HomeScreen/BtnSound").transform).anchoredPosition.y);
            Do("click Home/HomeScreen/BtnStartGame", "wait 1");
            var entries = (RectTransform)Object("Home/RabbitLevelPanel/Entries").transform;
            Assert.Equal(-353f, entries.offsetMax.y);
            Assert.Equal(182.4f, entries.offsetMin.y);
            Do("click Home/RabbitLevelPanel/Entries/Entry01", "wait 1");
            Assert.Equal(17.7f, Camera.main.orthographicSize);

            // Each Quit lets the next Launch start a fresh game with the new settings.
            Quit();
            // At 1536×2048 the level camera size becomes 11.08.
            Screen.width = 1536;
            Screen.height = 2048;
            Launch("LevelStage", 3);
            Assert.Equal(11.08f, Camera.main.orthographicSize);

            Quit();
            // Android at 1536×2048 gives 14.6, the same size as the 1080×1920 iPhone settings in
            // the second fact.
            Application.platform = RuntimePlatform.Android;
            Launch("LevelStage", 3);
            Assert.Equal(14.6f, Camera.main.orthographicSize);
        }
        finally
        {
            // Screen and Application are static and shared by every test, so the defaults are put
            // back even when an assertion fails.
            Screen.width = 1080;
            Screen.height = 1920;
            Application.platform = RuntimePlatform.IPhonePlayer;
        }
    }
}
