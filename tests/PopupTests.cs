/*
 * Drives the launched game through its popups and the eight-hour coin reset. Assertions read scene
 * objects found by path, saved player data, and the clock advanced by Player.Run. Each test starts
 * with Launch. The last test seeds storage before launching, then relaunches after Quit so that
 * startup reads the changed start time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupTests : GameTest
{
    [Fact]
    public void FloatMessageFadesInStaysFadesOutAndIsReplaced()
    {
        Launch();
        // The fade is read from the group's alpha: 1 means fully shown, and 0 means a fade-in has
        // just restarted.
        var group = Object("BasicComponent/FloatWindow/Group").GetComponent<CanvasGroup>();

        FloatWindow.Instance.Show("first");
        Player.Run(0.5f);
        Assert.Equal(1f, group.alpha);
        // A second Show while the first message is fully visible replaces the text at once and
        // restarts the fade from 0, rather than waiting for the first message to finish.
        FloatWindow.Instance.Show("second");
        Assert.Equal("second", TextOf(SceneKit.FloatTextPath));
        Assert.Equal(0f, group.alpha);

        // At 1.6 seconds after the second Show the message is still up. At 2.1 seconds in all it
        // has faded out and the group is deactivated.
        Player.Run(1.6f);
        Assert.True(group.gameObject.activeSelf);
        Player.Run(0.5f);
        Assert.False(group.gameObject.activeSelf);
    }

    [Fact]
    public void EvaluateWindowIsRememberedAndClosedByItsButtons()
    {
        Launch();
        EvaluateWindow.Instance.Show();
        Assert.True(PlayerDataStorage.GetHasDisplayEvaluateWindow());
        Do("click BasicComponent/EvaluateWindow/MainPanel/BtnNo");
        Assert.False(Object("BasicComponent/EvaluateWindow/MainPanel").activeSelf);
    }

    [Fact]
    public void WaitAdWindowHidesOrTimesOut()
    {
        Launch();
        var panel = Object("BasicComponent/WaitAdLoadWindow/MainPanel");
        WaitAdLoadWindow.Instance.Show();
        // Hide followed by a fresh Show restarts the timeout from the later Show: the panel is
        // still open at 7.5 seconds and closed by 8.5.
        WaitAdLoadWindow.Instance.Hide();
        WaitAdLoadWindow.Instance.Show();
        Player.Run(7.5f);
        Assert.True(panel.activeSelf);
        Player.Run(1f);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void CoinsAndMooncakePriceResetAfterEightHours()
    {
        // A start time nine hours back is past the eight-hour window. Launch therefore restores
        // the level-1 coin, zeroes the mooncake purchase count and restarts the cooldown at zero
        // percent.
        PlayerDataStorage.SetCoinStartTime(DataFormater.ConvertDateTimeToTimeStamp(DateTime.Now.AddHours(-9)));
        PlayerDataStorage.SetLevelHaveNotCoin(1);
        PlayerDataStorage.AddPurchaseMooncakeCount();

        Launch();

        Assert.True(PlayerDataStorage.GetIsLevelHaveCoin(1));
        Assert.Equal(0, PlayerDataStorage.GetPurchaseMooncakeCount());
        Assert.Equal(0f, LevelCoinManager.Instance.CDPercent, 2);

        PlayerDataStorage.SetCoinStartTime(DataFormater.ConvertDateTimeToTimeStamp(DateTime.Now.AddHours(-2)));
        Quit();
        Launch();
        Do("click Home/HomeScreen/BtnStartGame", "wait 1");
        // Two hours into an eight-hour cooldown leave 6 / 8 = 0.75 of the fill, compared to two
        // decimals.
        Assert.Equal(0.75f, Object("Home/RabbitLevelPanel/CoinCD").GetComponent<Image>().fillAmount, 2);
    }
}
