using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Velletec;

/// <summary>
/// The basic scene: the singletons and pop-up windows kept across scene loads, and the pool
/// prefabs.
/// </summary>
public static class BasicComponentScene
{
    public static void Register()
    {
        Player.RegisterScene("BasicComponent", Build);
    }

    private static void Build()
    {
        var root = SceneKit.Make("BasicComponent");
        root.AddComponent<BasicSceneKeeper>();

        var audio = SceneKit.Make<AudioManager>("AudioManager", root);
        SceneKit.Set(audio, "_bgmSource", SceneKit.Make<AudioSource>("BgmSource", audio.gameObject));
        SceneKit.Set(audio, "_soundSource", SceneKit.Make<AudioSource>("SoundSource", audio.gameObject));

        var pool = SceneKit.Make<PoolManager>("PoolManager", root);
        SceneKit.Set(pool, "_prefabs", PoolPrefabs());

        SceneKit.Make<TransitionManager>("TransitionManager", root);

        var floatWindow = SceneKit.Make<FloatWindow>("FloatWindow", root);
        var group = SceneKit.Make<CanvasGroup>("Group", floatWindow.gameObject);
        SceneKit.Set(floatWindow, "_fadeTime", 0.3f);
        SceneKit.Set(floatWindow, "_waitTime", 1.5f);
        SceneKit.Set(floatWindow, "_group", group);
        SceneKit.Set(floatWindow, "_text", SceneKit.MakeText("Text", group.gameObject));

        var evaluate = SceneKit.Make<EvaluateWindow>("EvaluateWindow", root);
        var evaluatePanel = SceneKit.MakeInactive("MainPanel", evaluate.gameObject);
        SceneKit.MakeText("Message", evaluatePanel, "Do you like the game? Rate it!");
        SceneKit.Set(evaluate, "_mainPanel", evaluatePanel);
        SceneKit.Set(evaluate, "_btnYes", SceneKit.Make<Button>("BtnYes", evaluatePanel));
        SceneKit.Set(evaluate, "_btnNo", SceneKit.Make<Button>("BtnNo", evaluatePanel));

        var waitAd = SceneKit.Make<WaitAdLoadWindow>("WaitAdLoadWindow", root);
        var waitPanel = SceneKit.MakeInactive("MainPanel", waitAd.gameObject);
        SceneKit.MakeText("Message", waitPanel, "Loading video...");
        SceneKit.Set(waitAd, "_mainPanel", waitPanel);

        SceneKit.Make<Lei31AdManager>("Lei31AdManager", root);
        SceneKit.Make<StoreManager>("StoreManager", root);
        SceneKit.Make<LevelCoinManager>("LevelCoinManager", root);
        SceneKit.Make<AppLoggerManager>("AppLoggerManager", root);
        SceneKit.Make<DebugPanel>("DebugPanel", root);
    }

    /// <summary>
    /// The pool's prefabs; a prefab's name is its pool id.
    /// </summary>
    private static List<GameObject> PoolPrefabs()
    {
        return new List<GameObject>
        {
            Player.Prefab("GoldCoin", go =>
            {
                go.AddComponent<SpriteRenderer>();
                go.AddComponent<BoxCollider2D>().isTrigger = true;
                go.AddComponent<GoldCoin>();
            }),
            Player.Prefab("PointSource", go => go.AddComponent<AudioSource>()),
            Player.Prefab("Tombstone", go => go.AddComponent<SpriteRenderer>()),
            Player.Prefab("RabbitSoul", go => go.AddComponent<SpriteRenderer>()),
            Player.Prefab("InkDot", go =>
            {
                go.AddComponent<SpriteRenderer>();
                go.AddComponent<InkDotAnim>();
            }),
            Player.Prefab("AddHeartHint", go =>
            {
                var hint = go.AddComponent<AddHeartHint>();
                SceneKit.Set(hint, "_numberText", SceneKit.MakeText("NumberText", go));
                SceneKit.Set(hint, "_pauseText", SceneKit.MakeText("PauseText", go));
            }),
            Player.Prefab("MoveRangeObject", go => go.AddComponent<SpriteRenderer>()),
        };
    }
}
