using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

/// <summary>
/// The level scene: InGame with its controllers and three screens, the map template, the rabbit,
/// the camera with its skies, the input module, the dead trigger and the music. The rabbit's and
/// camera's parts that the states switch on start disabled; the screens start inactive.
/// </summary>
public static class LevelStageScene
{
    /// <summary>
    /// Rabbit tuning as the scene holds it: gravity 25 units/s², so a tap jumps about 2 units, a
    /// jump held 0.4 s about 4.5, a mushroom about 8.
    /// </summary>
    private const float Gravity = 25f;

    private const float JumpSpeed = 10f;

    private const float UpAcceleration = 18f;

    public static void Register()
    {
        Player.RegisterScene("LevelStage", Build);
        Player.RegisterPrefab("EndGameChapter_Last", Player.Prefab("EndGameChapter_Last", go =>
        {
            SceneKit.Set(go.AddComponent<EndGameChapter>(), "_duration", 3f);
        }));
    }

    private static void Build()
    {
        SceneKit.Make<BasicSceneChecker>("BasicSceneChecker");

        Map map = LevelPieces.BuildMap();

        var inGame = SceneKit.Make<InGame>("InGame");
        GameObject go = inGame.gameObject;
        inGame.WinClip = SceneKit.Asset<AudioClip>("Win");
        inGame.PrefectWinClip = SceneKit.Asset<AudioClip>("PrefectWin");
        SceneKit.Set(go.AddComponent<InGameLevelLoader>(), "_mapTemlate", map);
        go.AddComponent<InGameResultController>();
        var deadTriggerController = go.AddComponent<InGameDeadTriggerController>();
        deadTriggerController.enabled = false;
        go.AddComponent<InGameTombstoneController>();

        var deadTrigger = SceneKit.Make<DeadTrigger>("DeadTrigger");
        var deadBox = deadTrigger.gameObject.AddComponent<BoxCollider2D>();
        deadBox.size = new Vector2(40f, 1f);
        deadBox.isTrigger = true;
        deadTrigger.gameObject.SetActive(false);
        SceneKit.Set(deadTriggerController, "_deadTrigger", deadTrigger.transform);

        BuildPlayingUI(SceneKit.MakeInactive("PlayingUI", go));
        BuildSaveUI(SceneKit.MakeInactive("SaveUI", go));
        BuildWinUI(SceneKit.MakeInactive("WinUI", go));

        BuildRabbit();
        Camera camera = BuildCamera();
        BuildScenePieces(camera, SceneKit.Find("Rabbit"), SceneKit.Find("InGame/PlayingUI"));

        SceneKit.Set(SceneKit.Make<PlayerInputModule>("PlayerInputModule"), "_camera", camera);
        SceneKit.Set(SceneKit.Make<SceneAudio>("SceneAudio"), "_clip", SceneKit.Asset<AudioClip>("LevelMusic"));
    }

    private static void BuildPlayingUI(GameObject go)
    {
        var ui = go.AddComponent<InGamePlayingUI>();
        SceneKit.Set(ui, "_exitGame", SceneKit.Make<Button>("BtnExit", go));
        SceneKit.Set(ui, "_levelNumberText", SceneKit.MakeText("LevelNumber", go));
        SceneKit.Set(ui, "_goldCoinText", SceneKit.MakeText("LevelCoins", go));
        SceneKit.Set(ui, "_ownCoinText", SceneKit.MakeText("OwnCoins", go));
        SceneKit.Set(ui, "_carrots", SceneKit.Images("Carrot", 3, go));
        SceneKit.Set(ui, "_keys", SceneKit.Images("Key", 2, go));
    }

    private static void BuildSaveUI(GameObject go)
    {
        var ui = go.AddComponent<InGameSaveUI>();
        SceneKit.Set(ui, "_btnUseMooncakeContinueGame", SceneKit.Make<Button>("BtnUseMooncake", go));
        SceneKit.Set(ui, "_btnRestartGame", SceneKit.Make<Button>("BtnRestart", go));
        SceneKit.Set(ui, "_btnReturnHome", SceneKit.Make<Button>("BtnReturnHome", go));
        SceneKit.Set(ui, "_textMooncakeCount", SceneKit.MakeText("MooncakeCount", go));
        SceneKit.Set(ui, "_textDeadTime", SceneKit.MakeText("DeadTime", go));
        var downPanel = SceneKit.Make("DownPanel", go);
        SceneKit.Set(ui, "_downPanel", downPanel);
        SceneKit.Set(ui, "_btnWatchADContinue", SceneKit.Make<Button>("BtnWatchAD", downPanel));
        SceneKit.Set(ui, "_btnCloseDownPanel", SceneKit.Make<Button>("BtnClose", downPanel));
    }

    /// <summary>
    /// The win screen and its stage: three carrot bodies that drop when earned, under a group
    /// animator.
    /// </summary>
    private static void BuildWinUI(GameObject go)
    {
        var ui = go.AddComponent<InGameWinUI>();
        SceneKit.Set(ui, "_btnNextLevel", SceneKit.Make<Button>("BtnNextLevel", go));
        SceneKit.Set(ui, "_btnReturnHome", SceneKit.Make<Button>("BtnReturnHome", go));
        SceneKit.Set(ui, "_btnRestart", SceneKit.Make<Button>("BtnRestart", go));
        SceneKit.Set(ui, "_sumCarrotText", SceneKit.MakeText("SumCarrot", go));

        var stage = SceneKit.Make<EndGameStage>("Stage", go);
        var group = SceneKit.Make<Animator>("Group", stage.gameObject);
        var carrots = new List<Rigidbody2D>();
        for (int i = 0; i < 3; i++)
        {
            var carrot = SceneKit.Make<Rigidbody2D>("Carrot" + (i + 1), group.gameObject);
            carrot.gameObject.AddComponent<SpriteRenderer>();
            carrot.transform.localPosition = new Vector3(i - 1f, 3f, 0f);
            carrot.simulated = false;
            carrots.Add(carrot);
        }

        SceneKit.Set(stage, "_listCarrot", carrots);
        SceneKit.Set(stage, "_groupAnimator", group);
        SceneKit.Set(ui, "_stage", stage);
    }

    /// <summary>
    /// The rabbit: Rabbit first so its Awake gives the parts their context; a body box reaching a
    /// little below the feet (so standing on a piece touches it), two ground check points above
    /// the feet, and the body sprite that blinks.
    /// </summary>
    private static void BuildRabbit()
    {
        var go = SceneKit.Make("Rabbit");
        go.tag = "Rabbit";
        go.layer = 8;
        go.AddComponent<Rabbit>();
        go.AddComponent<Rigidbody2D>();
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.8f, 1f);
        box.offset = new Vector2(0f, 0.45f);

        var move = go.AddComponent<RabbitMove>();
        move.Gravity = Gravity;
        SceneKit.Set(move, "_jumpSpeed", JumpSpeed);
        SceneKit.Set(move, "_upAcceleration", UpAcceleration);
        var input = go.AddComponent<RabbitInputController>();
        var ground = go.AddComponent<RabbitGround>();
        SceneKit.Set(ground, "_chackPoints", new List<Transform> { LevelPieces.Probe("CheckLeft", go, -0.35f), LevelPieces.Probe("CheckRight", go, 0.35f) });
        go.AddComponent<RabbitCollisionController>();
        var groundUpdater = go.AddComponent<RabbitGroundObjectUpdater>();

        var body = SceneKit.Make<SpriteRenderer>("Body", go);
        var animator = body.gameObject.AddComponent<Animator>();
        var effect = go.AddComponent<RabbitEffect>();
        SceneKit.Set(effect, "_ballBody", body);
        var audio = go.AddComponent<RabbitAudio>();
        foreach (string clip in new[] { "_getItem", "_jumpClip", "_dead", "_fallingDown", "_getCarrot", "_getMooncake" })
        {
            SceneKit.Set(audio, clip, SceneKit.Asset<AudioClip>(clip.Substring(1)));
        }

        var anim = go.AddComponent<RabbitAnim>();
        SceneKit.Set(anim, "_rabbitAnimator", animator);

        foreach (Behaviour part in new Behaviour[] { move, input, ground, groundUpdater, effect, audio, anim })
        {
            part.enabled = false;
        }
    }

    /// <summary>
    /// The camera starts where following would put it over the start ground; the size fitter comes
    /// before InGameCamera so the follow limits see the fitted size. Follow: retarget when the
    /// rabbit lands more than 2.4 above or 2.6 below its usual place, 8.4 under the centre.
    /// </summary>
    private static Camera BuildCamera()
    {
        var go = SceneKit.Make("InGameCamera");
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0f, LevelPieces.GroundTop + 8.4f, -10f);
        var camera = go.AddComponent<Camera>();
        SceneKit.Set(go.AddComponent<InGameCameraSizeFitter>(), "_target", camera);
        var follow = go.AddComponent<CameraFollowController>();
        SceneKit.Set(follow, "_viewMaxX", 8.25f);
        SceneKit.Set(follow, "_cameraToTargetMaxAndMinY", new Vector2(-6f, -11f));
        follow.enabled = false;
        go.AddComponent<InGameCamera>();

        var background = SceneKit.Make<CameraBackgroundController>("Background", go);
        background.transform.localPosition = new Vector3(0f, 0f, 20f);
        SceneKit.Set(background, "_backSkys", new List<SpriteRenderer>
        {
            SceneKit.Make<SpriteRenderer>("DaySky", background.gameObject),
            SceneKit.Make<SpriteRenderer>("NightSky", background.gameObject),
        });
        background.enabled = false;
        return camera;
    }

    /// <summary>
    /// A far background climbing at half the camera's pace; the end-level timeline, its rabbit
    /// group kept on the rabbit; a digit display of three images.
    /// </summary>
    private static void BuildScenePieces(Camera camera, GameObject rabbit, GameObject playingUI)
    {
        var mover = SceneKit.Make<BackgroundMover>("FarBackground");
        mover.gameObject.AddComponent<SpriteRenderer>();
        mover.transform.position = new Vector3(0f, camera.transform.position.y, 15f);
        SceneKit.Set(mover, "_target", camera.transform);
        SceneKit.Set(mover, "_scale", 0.5f);

        var endAnim = SceneKit.Make<EndLevelAnim>("EndLevelAnim");
        var director = endAnim.gameObject.AddComponent<PlayableDirector>();
        director.enabled = false;
        var timeline = SceneKit.Asset<PlayableAsset>("EndLevelTimeline");
        timeline.duration = 2.0;
        SceneKit.Set(endAnim, "_director", director);
        SceneKit.Set(endAnim, "_asset", timeline);
        var rabbitYY = SceneKit.Make("Rabbit_YY", endAnim.gameObject);
        endAnim.Rabbit_YY_Transform = rabbitYY.transform;
        endAnim.EndGameYY = SceneKit.Make<SpriteRenderer>("EndGameYY", rabbitYY);
        endAnim.EndGameYY.enabled = false;
        rabbit.AddComponent<TransformLink>().Target = rabbitYY.transform;

        var digits = SceneKit.Make<NumberSetter>("LevelDigits", playingUI);
        SceneKit.Set(digits, "_digits", SceneKit.Images("Digit", 3, digits.gameObject));
        var sprites = new List<Sprite>();
        for (int i = 0; i <= 9; i++)
        {
            sprites.Add(SceneKit.Asset<Sprite>(i.ToString()));
        }

        SceneKit.Set(digits, "_digitSprites", sprites);
    }
}
