/*
 * Holds the player's session state, loaded from PlayerDataStorage in the constructor: language,
 * coin, mooncake and carrot counts, the selected rabbit and the current level. Each counter setter
 * writes through to storage and raises its change event only when the value differs, so purchases
 * just adjust the properties. Purchases subtract coins, record the bought item and log the balance
 * and exchange to AppLogger. StartLevel and ChangeNextLevel keep EnterLevelNumber, the stored last
 * level and CurrentLevelItem in step.
 */
using Garlalor;
using System;
using Obberel;
using UnityEngine;

public class AppModel
{
    public const int ExchangeCoinCount = 999;

    /// <summary>
    /// Backs MooncakeCount, which PurchaseSaveHeart increments; its changes are announced through
    /// OnOwnSaveHeartChange.
    /// </summary>
    private int _mooncakeCount;

    private int _goldCoinCount;
    private int _sumCarrot;

    public Action<LanguageType> OnLanguageChange = delegate { };
    public Action<int> OnOwnSaveHeartChange = delegate {  };
    public Action<int> OnGoldCoinCountChange = delegate {  };
    public Action<int> OnSumCarrotChange = delegate {  };
    
    public int EnterLevelNumber {get; set;}
    
    public Action OnStartLevel = delegate {  };

    public LevelItem CurrentLevelItem { get; set; }
    
    public IntoHomeAction InToHomeAction { get; set; }

    public LanguageType Language { get; private set; }
    
    public bool IsLastLevel
    {
        get
        {
            // True once EnterLevelNumber reaches the level count: with 30 levels, entering level
            // 30 gives true.
            return EnterLevelNumber >= MapConfig.Instance.GetlevelItems ().Count;
        }
    }

    public int MooncakeCount
    {
        get
        {
            return _mooncakeCount;
        }
        set
        {
            // An equal value skips both the storage write and the event.
            if (_mooncakeCount != value)
            {
                _mooncakeCount = value;
                PlayerDataStorage.SetMooncakeCount(value);
                OnOwnSaveHeartChange(_mooncakeCount);
            }
        }
    }

    public int GoldCoinCount
    {
        get
        {
            return _goldCoinCount;
        }
        set
        {
            if (_goldCoinCount != value)
            {
                _goldCoinCount = value;
                PlayerDataStorage.SetGoldCoin(value);
                OnGoldCoinCountChange(value);
            }
        }
    }

    public int SumCarrot
    {
        get
        {
            return _sumCarrot;
        }
        set
        {
            if (_sumCarrot != value)
            {
                _sumCarrot = value;
                PlayerDataStorage.SetSumCarrot(value);
                OnSumCarrotChange(value);
            }
        }
    }

    public RabbitData CurrentRabbit { get; set; }
        
    public AppModel()
    {
        Language = PlayerDataStorage.GetLanguageType();

        _goldCoinCount = PlayerDataStorage.GetGoldCoin ();
        _mooncakeCount = PlayerDataStorage.GetMooncakeCount();
        _sumCarrot = PlayerDataStorage.GetSumCarrot();
        int rabbitId = PlayerDataStorage.GetCurrentRabbit();
        CurrentRabbit = RabbitConfig.Instance.GetDataByID(rabbitId);
        // Marks the default rabbit as owned whenever storage does not yet record it.
        if (!PlayerDataStorage.GetRabbitOwn (RabbitConfig.Instance.DefaultRabbit.RabbitID)) {
            PlayerDataStorage.SetRabbitOwn (RabbitConfig.Instance.DefaultRabbit.RabbitID);
        }
    }
    
    public void ChangeLanguage(LanguageType type)
    {
        if(type != Language)
        {
            Language = type;
            PlayerDataStorage.SetLanguageType(type);
            OnLanguageChange(type);
        }
    }

    public void ChangeUseRabbit (RabbitData data)
    {
        CurrentRabbit = data;
        PlayerDataStorage.SetCurrentRabbit (data.RabbitID);
    }
    
    public void PurchasedExchangeCoin()
    {
        // Adds 999 through the property setter, so the total is saved and OnGoldCoinCountChange
        // fires.
        GoldCoinCount +=  ExchangeCoinCount;
    }

    public void PurchaseSaveHeart()
    {
        // The price comes from CoinPurchaseConfig and depends on how many mooncakes were bought
        // before; DoPurchaseMooncake advances that count after the coins are taken, so the next
        // purchase reads the next price.
        if (CanPurchaseSaveHeart ()) {
            int price = CoinPurchaseConfig.Instance.GetMooncakePurchaseCoin ();
            GoldCoinCount -= price;
            MooncakeCount++;
            CoinPurchaseConfig.Instance.DoPurchaseMooncake ();
            //embed app logger
            AppLogger.onBalance ("-"+AppLoggerConst.Coin , AppLoggerConst.Mooncake, price, AppLoggerConst.Stage.Shop);
            AppLogger.onExchange (AppLoggerConst.Mooncake, 1, AppLoggerConst.Stage.Shop);
            //end embed
        }
    }

    public void PurchaseRabbit (RabbitData data)
    {
        // Unlike PurchaseSaveHeart, no funds check happens here, so callers must ensure
        // GoldCoinCount covers data.Price.
        GoldCoinCount -= data.Price;
        RabbitConfig.Instance.SetRabbitOwn (data.RabbitID);
        AppLogger.onBalance ("-"+AppLoggerConst.Coin , data.NameEn, data.Price, AppLoggerConst.Stage.Shop);
        AppLogger.onExchange (data.NameEn, 1, AppLoggerConst.Stage.Shop);
    }

    public bool CanPurchaseSaveHeart ()
    {
        return GoldCoinCount >= CoinPurchaseConfig.Instance.GetMooncakePurchaseCoin ();
    }
    
    public void StartLevel(int levelNumber)
    {
        // The level number is stored, then its item is looked up, before OnStartLevel fires, so
        // listeners see the new item.
        EnterLevelNumber = levelNumber;
        PlayerDataStorage.SetLastTimeLevelNumber (EnterLevelNumber);
        CurrentLevelItem = MapConfig.Instance.GetLevelItemByNumber(levelNumber);
        OnStartLevel();
    }

    public void ChangeNextLevel()
    {
        // Unlike StartLevel, this does not raise OnStartLevel; level 5 becomes 6 and the item for
        // 6 is fetched.
        EnterLevelNumber++;
        PlayerDataStorage.SetLastTimeLevelNumber (EnterLevelNumber);
        CurrentLevelItem = MapConfig.Instance.GetLevelItemByNumber(EnterLevelNumber);
    }
}
