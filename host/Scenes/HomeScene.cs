using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The home scene: home screen, level panel and shop under Home (all three start inactive; Home's
/// state opens them), the scene's music and the basic scene check.
/// </summary>
public static class HomeScene
{
    public static void Register()
    {
        Player.RegisterScene("Home", Build);
    }

    private static void Build()
    {
        SceneKit.Make<BasicSceneChecker>("BasicSceneChecker");

        var home = SceneKit.Make("Home");
        home.AddComponent<Home>();
        BuildHomeScreen(SceneKit.MakeInactive("HomeScreen", home));
        BuildLevelPanel(SceneKit.MakeInactive("RabbitLevelPanel", home));
        BuildPurchasePanel(SceneKit.MakeInactive("PurchasePanel", home));

        SceneKit.Set(SceneKit.Make<SceneAudio>("SceneAudio"), "_clip", SceneKit.Asset<AudioClip>("HomeMusic"));
    }

    private static void BuildHomeScreen(GameObject go)
    {
        var screen = go.AddComponent<HomeScreen>();
        SceneKit.Set(screen, "_btnLanguageCH", SceneKit.Make<Button>("BtnLanguageCH", go));
        SceneKit.Set(screen, "_btnLanguageEN", SceneKit.Make<Button>("BtnLanguageEN", go));
        var startGame = SceneKit.Make<Button>("BtnStartGame", go);
        SceneKit.Set(screen, "_btnStartGame", startGame);
        SceneKit.Set(screen, "_btnEnterMapFactory", SceneKit.Make<Button>("BtnEnterMapFactory", go));
        SceneKit.Set(screen, "_btnShop", SceneKit.Make<Button>("BtnShop", go));

        var startLabel = SceneKit.MakeText("Label", startGame.gameObject);
        var localizedLabel = startLabel.gameObject.AddComponent<LocalizationText>();
        SceneKit.Set(localizedLabel, "ChineseText", "开始游戏");
        SceneKit.Set(localizedLabel, "EnglishText", "Start Game");

        var title = SceneKit.Make<LocalizationObject>("Title", go);
        SceneKit.Set(title, "ChineseObj", SceneKit.MakeText("Chinese", title.gameObject, "中文标题").gameObject);
        SceneKit.Set(title, "EnglishObj", SceneKit.MakeText("English", title.gameObject, "English title").gameObject);

        var sound = SceneKit.Make<Button>("BtnSound", go);
        sound.gameObject.AddComponent<RectTransform>();
        sound.gameObject.AddComponent<TopUIFitter>();
        var switcher = sound.gameObject.AddComponent<ButtonSoundSwitcher>();
        SceneKit.Set(switcher, "_btn", sound);
        SceneKit.Set(switcher, "_default", SceneKit.Make<Image>("SoundOn", sound.gameObject));
        SceneKit.Set(switcher, "_pressed", SceneKit.Make<Image>("SoundOff", sound.gameObject));

        SceneKit.Make<SunRotater>("Sun", go);
        SceneKit.Make<Animator>("Cloud", go).gameObject.AddComponent<AnimatorRandomStarter>();
    }

    private static void BuildLevelPanel(GameObject go)
    {
        var panel = go.AddComponent<RabbitLevelPanel>();
        var entriesRoot = SceneKit.Make("Entries", go);
        entriesRoot.AddComponent<RectTransform>();
        entriesRoot.AddComponent<HeighUIFitter>();
        var entries = new List<LevelEntry>();
        for (int i = 1; i <= 12; i++)
        {
            entries.Add(MakeLevelEntry("Entry" + i.ToString("00"), entriesRoot));
        }

        SceneKit.Set(panel, "_entryListOne", entries);
        SceneKit.Set(panel, "_nextPage", SceneKit.Make<Button>("NextPage", go));
        SceneKit.Set(panel, "_prePage", SceneKit.Make<Button>("PrePage", go));
        SceneKit.Set(panel, "_btnReturnHome", SceneKit.Make<Button>("BtnReturnHome", go));
        SceneKit.Set(panel, "_saveHeartCountText", SceneKit.MakeText("SaveHeartCount", go));
        SceneKit.Set(panel, "_sumCarrotCountText", SceneKit.MakeText("SumCarrotCount", go));
        SceneKit.Set(panel, "_fromLevelNumberText", SceneKit.MakeText("FromLevelNumber", go));
        SceneKit.Set(panel, "_toLevelNumberText", SceneKit.MakeText("ToLevelNumber", go));

        var coinCD = SceneKit.Make<CoinCDVIew>("CoinCD", go);
        SceneKit.Set(coinCD, "_target", coinCD.gameObject.AddComponent<Image>());
    }

    /// <summary>
    /// One level slot: the slot itself is the button; three carrots under an animator.
    /// </summary>
    private static LevelEntry MakeLevelEntry(string name, GameObject parent)
    {
        var entry = SceneKit.Make<LevelEntry>(name, parent);
        entry.BtnEnterLevel = entry.gameObject.AddComponent<Button>();
        entry.LevelNumber = SceneKit.MakeText("Number", entry.gameObject);
        entry.TittlePanel = SceneKit.Make("Title", entry.gameObject);
        entry.CarrotAnimator = SceneKit.Make<Animator>("Carrots", entry.gameObject);
        entry.Carrots = SceneKit.Images("Carrot", 3, entry.CarrotAnimator.gameObject);
        return entry;
    }

    private static void BuildPurchasePanel(GameObject go)
    {
        var panel = go.AddComponent<PurchasePanel>();
        SceneKit.Set(panel, "_btnPurchaseMooncake", SceneKit.Make<Button>("BtnPurchaseMooncake", go));
        SceneKit.Set(panel, "_btnExit", SceneKit.Make<Button>("BtnExit", go));
        SceneKit.Set(panel, "_btnWatchVideo", SceneKit.Make<Button>("BtnWatchVideo", go));
        SceneKit.Set(panel, "_btnRemoveAd", SceneKit.Make<Button>("BtnRemoveAd", go));
        SceneKit.Set(panel, "_btnExchangeCoin", SceneKit.Make<Button>("BtnExchangeCoin", go));
        SceneKit.Set(panel, "_btnRestore", SceneKit.Make<Button>("BtnRestore", go));
        SceneKit.Set(panel, "_mooncakeCount", SceneKit.MakeText("MooncakeCount", go));
        SceneKit.Set(panel, "_purchaseCoinNumber", SceneKit.MakeText("PurchaseCoinNumber", go));
        SceneKit.Set(panel, "_ownCoinNumber", SceneKit.MakeText("OwnCoinNumber", go));

        var rabbits = SceneKit.Make<RabbitPurchasePanel>("RabbitPurchasePanel", go);
        var rabbitEntries = new List<RabbitEntry>();
        for (int i = 1; i <= 3; i++)
        {
            rabbitEntries.Add(MakeRabbitEntry("Rabbit" + i, rabbits.gameObject));
        }

        SceneKit.Set(rabbits, "_listEntry", rabbitEntries);
        SceneKit.Set(rabbits, "_btnLeft", SceneKit.Make<Button>("BtnLeft", rabbits.gameObject));
        SceneKit.Set(rabbits, "_btnRight", SceneKit.Make<Button>("BtnRight", rabbits.gameObject));
        SceneKit.Set(rabbits, "_btnPurchase", SceneKit.Make<Button>("BtnPurchase", rabbits.gameObject));
    }

    private static RabbitEntry MakeRabbitEntry(string name, GameObject parent)
    {
        var entry = SceneKit.Make<RabbitEntry>(name, parent);
        SceneKit.Set(entry, "_name", SceneKit.MakeText("Name", entry.gameObject));
        SceneKit.Set(entry, "_icon", SceneKit.Make<Image>("Icon", entry.gameObject));
        SceneKit.Set(entry, "_priceText", SceneKit.MakeText("Price", entry.gameObject));
        SceneKit.Set(entry, "_RMBIcon", SceneKit.Make("RMBIcon", entry.gameObject));
        SceneKit.Set(entry, "_coinIcon", SceneKit.Make("CoinIcon", entry.gameObject));
        return entry;
    }
}
