/*
 * Static wrapper over Storage.Instance that gives each saved player value a typed getter and
 * setter under a fixed key. Per-level and per-item values use keys built by appending the level
 * number, index or id. Getters supply defaults for missing keys, such as 5 for the mooncake count,
 * 1 for the last played level and the current page, and true for a level still having its coin.
 * Reset clears PlayerPrefs directly rather than going through Storage.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Garlalor;
using Garlalor.Utils;
using Velletec;

internal static class PlayerDataStorage
{
    private const string LanguageTypeKey = "LanguageType";
    private const string CurrentRabbit = "CurrentRabbit";
    private const string RabbitOwn = "RabbitOwn";
    private const string SumBigTurnnip = "SumBigTurnnip";
    private const string DeadTimeKey = "DeadTimeKey";
    private const string CoinTimerKey = "CoinTimerKey";

    private const string LevelHaveCoin = "LevelHaveCoin";


    private const string HasDisplayEvaluateWindow = "HasDisplayEvaluateWindow";
    private const string IsAdRemoved = "IsAdRemoved";
    private const string LastTimeLevelNumber = "LastTimeLevelNumber";
    private const string SaveHeart = "SaveHeart";
    private const string PassMaxLevelNumber = "PassMaxLevelNumber";
    private const string DisplayAnimLevelNumber = "DisplayAnimLevelNumber";

    private const string IsLevelCrownOwn = "IsLevelCrownOwn";
    private const string GoldCoinCountKey = "GoldCount";
    private const string CurrentPageKey = "CurrentPageKey";
    private const string LevelTombstoneCount = "LevelTombstoneCount";
    private const string SumCarrotKey = "SumCarrotKey";

    private const string PurchaseMooncakeCount = "PurchaseMooncakeCount";

    /// <summary>
    /// PlayerPrefs.DeleteAll removes every preference in the app, including any keys not listed
    /// here.
    /// </summary>
    public static void Reset()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// The key is the prefix, level and index joined with no separator; for example, level 3, index
    /// 1 gives IsLevelCrownOwn31.
    /// </summary>
    public static bool GetIsLevelCarrotOwn(int levelNumber, int crownIndex)
    {
        return Storage.Instance.GetBool($"{IsLevelCrownOwn}{levelNumber}{crownIndex}", false);
    }
    /// <summary>
    /// Only ever writes true. This class has no way to set the flag back to false.
    /// </summary>
    public static void SetIsLevelCarrotOwn(int levelNumber, int crownIndex)
    {
        Storage.Instance.SetBool($"{IsLevelCrownOwn}{levelNumber}{crownIndex}", true);
    }

    public static int GetPassMaxLevelNumber()
    {
        return Storage.Instance.GetInt(PassMaxLevelNumber, 0);
    }

    public static void SetPassMaxLevelNumber(int levelNumber)
    {
        Storage.Instance.SetInt(PassMaxLevelNumber, levelNumber);
    }

    public static int GetDisplayAnimLevelNumber()
    {
        return Storage.Instance.GetInt(DisplayAnimLevelNumber, 0);
    }

    public static void SetDisplayAnimLevelNumber(int levelNumber)
    {
        Storage.Instance.SetInt(DisplayAnimLevelNumber, levelNumber);
    }

    /// <summary>
    /// The mooncake count is stored under the SaveHeart key and defaults to 5 when unset.
    /// </summary>
    public static int GetMooncakeCount()
    {
        return Storage.Instance.GetInt(SaveHeart,5);
    }

    public static void SetMooncakeCount(int count)
    {
        Storage.Instance.SetInt(SaveHeart, count);
    }

    public static int GetLastTimeLevelNumber()
    {
        return Storage.Instance.GetInt(LastTimeLevelNumber, 1);
    }

    public static void SetLastTimeLevelNumber(int value)
    {
        Storage.Instance.SetInt(LastTimeLevelNumber, value);
    }

    public static bool GetIsAdRemoved()
    {
        return Storage.Instance.GetBool(IsAdRemoved, false);
    }

    public static void SetIsAdRemoved(bool value)
    {
        Storage.Instance.SetBool(IsAdRemoved, value);
    }

    public static bool GetHasDisplayEvaluateWindow()
    {
        return Storage.Instance.GetBool(HasDisplayEvaluateWindow, false);
    }

    public static void SetHasDisplayEvaluateWindow()
    {
        Storage.Instance.SetBool(HasDisplayEvaluateWindow, true);
    }

    /// <summary>
    /// Read as a count key plus one x float and one y float per index; for example, entry 0 of
    /// level 4 is at LevelTombstoneCount_4_0_x and LevelTombstoneCount_4_0_y. A missing count gives
    /// an empty list.
    /// </summary>
    public static List<Vector2> GetLevelTombstones(int levelNumber)
    {
        List<Vector2> list = new List<Vector2>();
        int count = Storage.Instance.GetInt($"{LevelTombstoneCount}_{levelNumber}", 0);
        for (int i = 0; i < count; i++)
        {
            float x = Storage.Instance.GetFloat($"{LevelTombstoneCount}_{levelNumber}_{i}_x", 0);
            float y = Storage.Instance.GetFloat($"{LevelTombstoneCount}_{levelNumber}_{i}_y", 0);
            list.Add(new Vector2(x, y));
        }
        return list;
    }

    /// <summary>
    /// Writes the new count and points but leaves higher-index keys from an earlier, longer list in
    /// place. Reads ignore them because they stop at the stored count.
    /// </summary>
    public static void SetLevelTombstones(List<Vector2> value, int levelNumber)
    {
        Storage.Instance.SetInt($"{LevelTombstoneCount}_{levelNumber}", value.Count);
        for (int i = 0; i < value.Count; i++)
        {
            Storage.Instance.SetFloat($"{LevelTombstoneCount}_{levelNumber}_{i}_x", value[i].x);
            Storage.Instance.SetFloat($"{LevelTombstoneCount}_{levelNumber}_{i}_y", value[i].y);
        }
    }

    public static int GetGoldCoin()
    {
        return Storage.Instance.GetInt(GoldCoinCountKey, 0);
    }

    public static void SetGoldCoin(int value)
    {
        Storage.Instance.SetInt(GoldCoinCountKey, value);
    }

    public static int GetCurrentPage()
    {
        return Storage.Instance.GetInt(CurrentPageKey, 1);
    }

    public static void SetCurrentPage(int value)
    {
        Storage.Instance.SetInt(CurrentPageKey, value);
    }

    public static int GetSumCarrot()
    {
        return Storage.Instance.GetInt(SumCarrotKey, 0);
    }
    public static void SetSumCarrot(int value)
    {
        Storage.Instance.SetInt(SumCarrotKey, value);
    }

    public static bool GetIsLevelHaveCoin(int levelNumber)
    {
        // Defaults to true, so a level has its coin until SetLevelHaveNotCoin writes false for it.
        return Storage.Instance.GetBool($"{LevelHaveCoin}_{levelNumber}", true);
    }

    public static void SetLevelHaveNotCoin(int levelNumber)
    {
        Storage.Instance.SetBool($"{LevelHaveCoin}_{levelNumber}", false);
    }

    public static void ResetLevelCoin()
    {
        // The loop index runs from 0 to 332, so keys for levels 1 through 333 are deleted and
        // restored to the default of true. Levels above 333 are not touched.
        for (int i = 0; i < 333; i++)
        {
            Storage.Instance.DeleteKey($"{LevelHaveCoin}_{i + 1}");
        }
    }

    public static int GetCoinStartTime()
    {
		return Storage.Instance.GetInt(CoinTimerKey, 0);
    }

    public static void SetCoinStartTime(int time)
    {
        Storage.Instance.SetInt(CoinTimerKey, time);
    }

    public static int GetPurchaseMooncakeCount()
    {
        return Storage.Instance.GetInt(PurchaseMooncakeCount, 0);
    }

    /// <summary>
    /// Reads, increments and writes back the stored count. A missing key counts as 0, so the first
    /// call stores 1.
    /// </summary>
    public static void AddPurchaseMooncakeCount()
    {
        int count = Storage.Instance.GetInt(PurchaseMooncakeCount, 0);
        Storage.Instance.SetInt(PurchaseMooncakeCount, count + 1);
    }

    public static void ResetPurcahseMooncakeCount()
    {
        // Deleting the key makes the getter return its default of 0.
        Storage.Instance.DeleteKey(PurchaseMooncakeCount);
    }

    public static int GetDeadTime()
    {
		return Storage.Instance.GetInt(DeadTimeKey,0);
    }

    public static void SetDeadTime(int value)
    {
		Storage.Instance.SetInt( DeadTimeKey ,value);
    }

    public static int GetSumBigTurnnip()
    {
		return Storage.Instance.GetInt( SumBigTurnnip ,0);
    }

    public static void SetSumBigTurnip(int value)
    {
		Storage.Instance.SetInt( SumBigTurnnip ,value);
    }

    public static bool GetRabbitOwn(int id)
    {
        string key = $"{RabbitOwn}_{id}";
        return Storage.Instance.GetBool(key, false);
    }

    public static void SetRabbitOwn(int id)
    {
        Storage.Instance.SetBool($"{RabbitOwn}_{id}", true);
    }

    public static int GetCurrentRabbit()
    {
        // With no saved choice, falls back to the DefaultRabbit id from the RabbitConfig
        // scriptable singleton, read at call time.
        return Storage.Instance.GetInt(CurrentRabbit, ScriptableSingleton<RabbitConfig>.Instance.DefaultRabbit.RabbitID);
    }

    public static void SetCurrentRabbit(int rabbitID)
    {
        Storage.Instance.SetInt(CurrentRabbit, rabbitID);
    }

    public static LanguageType GetLanguageType()
    {
        // Stored as the enum's int value, defaulting to English. The cast back does not check that
        // the stored int is a defined LanguageType.
        int value = Storage.Instance.GetInt(LanguageTypeKey, (int)LanguageType.English);
        return (LanguageType) value;
    }

    public static void SetLanguageType(LanguageType value)
    {
        Storage.Instance.SetInt(LanguageTypeKey, (int)value);
    }
}
