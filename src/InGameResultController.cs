/*
 * Runs on a win. It copies the attempt's results into stored data and the app model: new carrots,
 * the highest passed level, save hearts, gold, and the level-list page to open next. Each save
 * reads the in-game model and the entered level number. Carrots are compared with stored
 * ownership, so only first-time pickups add to the totals.
 */
using Garlalor;
using Obberel;
using UnityEngine;

/// <summary>
/// 查看游戏结果的控制器
/// </summary>
public class InGameResultController : ElementBehavior<InGame>
{
    /// <summary>
    /// 处理游戏胜利
    /// </summary>
    public void HanleGameWin()
    {
        SaveCarrot();
        SavePassLevel();
        SaveSaveHeart();
        SaveGoldCoin();

        HandleLevelPage();
    }

    private void HandleLevelPage()
    {
        // Worked example: level 12 gives 12 / 12 = 1, and the check below stores 2. Level 13 gives
        // 1 and stores nothing.
        int page = Context.Model.CurrentMap.CurrentLevel / 12;

        // Each page holds 12 levels; winning level 12, 24 and so on stores the page of the next
        // level, even when the level is replayed.
        if (Context.Model.CurrentMap.CurrentLevel % 12 == 0)
        {
            PlayerDataStorage.SetCurrentPage(++page);
        }
    }

    private void SaveGoldCoin()
    {
        App.Instance.Model.GoldCoinCount += Context.Model.GoldCoinCount;
        AppLogger.onReward(AppLoggerConst.Coin, Context.Model.GoldCoinCount, App.Instance.Model.EnterLevelNumber + "");
        AppLogger.onBalance("+" + AppLoggerConst.Coin,AppLoggerConst.Stage.LevelEndClear, Context.Model.GoldCoinCount, App.Instance.Model.EnterLevelNumber + "");
    }

    private void SaveSaveHeart()
    {
        App.Instance.Model.MooncakeCount += Context.Model.GetSaveHeartCount;
        AppLogger.onReward(AppLoggerConst.Mooncake, Context.Model.GetSaveHeartCount, App.Instance.Model.EnterLevelNumber + "");
    }

    private void SavePassLevel()
    {
        int originLevelMaxNumber = PlayerDataStorage.GetPassMaxLevelNumber();
        int currentLevel = App.Instance.Model.EnterLevelNumber;

        // The record is only raised, so replaying an earlier level leaves it unchanged.
        if (currentLevel > originLevelMaxNumber)
        {
            PlayerDataStorage.SetPassMaxLevelNumber(currentLevel);
            LDebug.Log("Set current Max level number is " + currentLevel);
        }
    }

    private void SaveCarrot()
    {
        int levelNumber = App.Instance.Model.EnterLevelNumber;
        for (int i = 0; i < Context.Model.CarrotOwnList.Count; i++)
        {
            bool oldValue = PlayerDataStorage.GetIsLevelCarrotOwn(levelNumber, i);
            // A carrot adds to SumCarrot and to the win display only if it was not stored as
            // owned, so replays don't count it twice.
            if (!oldValue && Context.Model.CarrotOwnList[i])
            {
                App.Instance.Model.SumCarrot++;
                Context.Model.NeedDisplayCarrotCount++;
                AppLogger.onReward(AppLoggerConst.Carrot, 1, levelNumber + "");
            }

            // Owned flags are written again even when already stored. Nothing here ever sets a
            // flag back to false.
            if (Context.Model.CarrotOwnList[i])
            {
                PlayerDataStorage.SetIsLevelCarrotOwn(levelNumber, i);
                App.Instance.Model.CurrentLevelItem.CarrotGetList[i] = true;
            }
        }

        // Big turnips the rabbit collected this attempt are added to the stored running total.
        int oldBigTurnip = PlayerDataStorage.GetSumBigTurnnip();
        PlayerDataStorage.SetSumBigTurnip(oldBigTurnip + Context.Rabbit.Model.BigTurnipCount);
    }
}
