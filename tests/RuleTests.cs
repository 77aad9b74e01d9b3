/*
 * Checks game rules below the UI: the rabbit and in-game state models, landing and fall death,
 * jump height under gravity, the dog's patrol, when the pass-level ad is due, how ad providers are
 * rotated, the map byte format, level paging and carrot collection. Most tests start level 1 and
 * switch play on by assigning InGame.StateModel.CurrentState, which is expected to carry the
 * rabbit's own state and components along. Errors and Log collect logged text, so a test can
 * assert that a change was refused or that nothing failed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Velletec;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void StateModelTakesOnlyRegisteredChangesEndingTheOldStateAndIgnoresTheSameState()
    {
        StartLevel(1);
        Rabbit rabbit = InGame.Rabbit;
        var body = Object("Rabbit/Body").GetComponent<Animator>();
        // Before Playing, the rabbit's movement component stays off. Entering InGameState.Playing
        // must move the rabbit into RabbitState.Playing and enable it.
        Assert.False(rabbit.GetComponent<RabbitMove>().enabled);

        InGame.StateModel.CurrentState = InGameState.Playing;
        Assert.Equal(RabbitState.Playing, rabbit.StateModel.CurrentState);
        Assert.True(rabbit.GetComponent<RabbitMove>().enabled);

        // Assigning the state the rabbit already has must not rerun its enter step: the cleared
        // jump flag stays false and nothing is logged.
        rabbit.MoveModel.IsNeedJumpLastFrame = false;
        rabbit.StateModel.CurrentState = RabbitState.Playing;
        Assert.False(rabbit.MoveModel.IsNeedJumpLastFrame);
        Assert.Equal("", Errors.ToString());

        rabbit.StateModel.CurrentState = RabbitState.Dead;
        Assert.True(body.GetBool("IsDead"));
        Assert.False(rabbit.GetComponent<RabbitInputController>().enabled);

        // Dead to Stop is not a registered change, so it is logged and refused. The state stays
        // Dead, and RabbitMove keeps the enabled value it had.
        rabbit.StateModel.CurrentState = RabbitState.Stop;
        Assert.Contains("RabbitState: no transition from Dead to Stop.", Errors.ToString());
        Assert.Equal(RabbitState.Dead, rabbit.StateModel.CurrentState);
        Assert.True(rabbit.GetComponent<RabbitMove>().enabled);

        // Dead to Playing is registered. Leaving Dead clears the animator's IsDead flag, and
        // entering Playing sets the jump flag again.
        rabbit.StateModel.CurrentState = RabbitState.Playing;
        Assert.False(body.GetBool("IsDead"));
        Assert.True(rabbit.MoveModel.IsNeedJumpLastFrame);
    }

    [Fact]
    public void LandingAfterAFallOfMoreThanTenKillsASmallerFallDoesNotAndNothingBelowIsNoGround()
    {
        StartLevel(1);
        Rabbit rabbit = InGame.Rabbit;
        InGame.StateModel.CurrentState = InGameState.Playing;

        // Spawned 9.75 above the ground, the fall stays under ten units, so the rabbit lands at y
        // 0 and the level keeps playing.
        rabbit.Spawn(new Vector3(6f, 9.75f, 0f));
        Player.Run(1.5f);
        Assert.True(rabbit.MoveModel.IsGrounded);
        Assert.Equal(0f, rabbit.Transform.position.y, 2);
        Assert.Equal(InGameState.Playing, InGame.StateModel.CurrentState);

        // Past the start ground's right edge at 8.25.
        rabbit.Spawn(new Vector3(12f, 0f, 0f));
        Player.Run(0.5f);
        Assert.False(rabbit.MoveModel.IsGrounded);
        Assert.True(rabbit.Transform.position.y < -1f);

        // From 10.25 the fall exceeds ten, so landing ends the level as BallDead and the rabbit as
        // Dead.
        rabbit.Spawn(new Vector3(6f, 10.25f, 0f));
        Player.Run(1.5f);
        Assert.Equal(InGameState.BallDead, InGame.StateModel.CurrentState);
        Assert.Equal(RabbitState.Dead, rabbit.StateModel.CurrentState);
    }

    [Fact]
    public void DefaultGravityActsPerSecondSoATapJumpsOverAUnit()
    {
        StartLevel(1);
        Rabbit rabbit = InGame.Rabbit;
        var move = rabbit.GetComponent<RabbitMove>();
        // With 5 up and 9.8 per second squared, the rise is 5² / (2 × 9.8) ≈ 1.28 units, reached
        // after about 0.51 s. That lies inside the asserted 1–2 range and inside the one second of
        // steps below.
        move.Gravity = 9.8f;
        SceneKit.Set(move, "_jumpSpeed", 5f);
        InGame.StateModel.CurrentState = InGameState.Playing;
        // A tap at that screen point followed by a release starts the jump.
        Do("touch 540 960", "release");
        float top = 0f;
        for (int i = 0; i < 60; i++)
        {
            Player.Step(1 / 60f);
            top = Mathf.Max(top, rabbit.Transform.position.y);
        }

        Assert.InRange(top, 1f, 2f);
    }

    [Fact]
    public void TheDogTurnsAtBothEndsOfItsFloorAlsoWhereNothingIsBelow()
    {
        StartLevel(1);

        // A floor from 8.5 to 12.5, reaching past the start ground's right edge at 8.25.
        var map = Object("Map").GetComponent<Map>();
        map.CreateLevelComponent(LevelComponentType.NormalFloor).transform.position = new Vector3(10.5f, 5f, 0f);
        Transform dog = map.CreateLevelComponent(LevelComponentType.Dog).transform;
        dog.position = new Vector3(10.5f, 5.25f, 0f);
        float left = dog.position.x, right = left;
        // 600 steps of 1/60 s give ten seconds of patrol. The x range seen must reach within one
        // unit of each floor end, which shows the dog turning at 12.5, where nothing is below, as
        // well as at 8.5.
        for (int i = 0; i < 600; i++)
        {
            Player.Step(1 / 60f);
            (left, right) = (System.Math.Min(left, dog.position.x), System.Math.Max(right, dog.position.x));
        }

        Assert.InRange(left, 8.5f, 9.5f);
        Assert.InRange(right, 11.5f, 12.5f);
    }

    [Fact]
    public void PassLevelAdNeedsLevelThirteenAndFifteenPlaysOrPlayTimeOnlineWithAds()
    {
        Launch();
        AppAdModel ad = App.Instance.ADModel;
        App.Instance.Model.EnterLevelNumber = 13;
        // At level 13, fourteen accumulated plays are not enough. The fifteenth makes the ad due,
        // and dropping to level 12 turns it off again.
        for (int i = 0; i < 14; i++)
        {
            ad.AddAccumulateCount();
        }

        Assert.False(ad.NeedPlayPassLevelAd);
        ad.AddAccumulateCount();
        Assert.True(ad.NeedPlayPassLevelAd);
        App.Instance.Model.EnterLevelNumber = 12;
        Assert.False(ad.NeedPlayPassLevelAd);

        App.Instance.Model.EnterLevelNumber = 13;
        ad.ClearAccumulate();
        // After the count is cleared, play time must exceed 150 seconds: exactly 150 does not
        // qualify, 150.5 does.
        ad.InGamePlayAccumulateDuration = 150f;
        Assert.False(ad.NeedPlayPassLevelAd);
        ad.InGamePlayAccumulateDuration = 150.5f;
        Assert.True(ad.NeedPlayPassLevelAd);

        // The value is read offline, then reachability is restored before asserting, so a failing
        // assert cannot leave later code without network.
        Application.internetReachability = NetworkReachability.NotReachable;
        bool offline = ad.NeedPlayPassLevelAd;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Assert.False(offline);
        // Removing ads turns the pass-level ad off even with the level and play-time conditions
        // both met.
        Lei31AdManager.Instance.RemoveControl.RemoveAd();
        Assert.False(ad.NeedPlayPassLevelAd);

        // After a relaunch the home screen must show, and requesting the save reward video must
        // log no error.
        Quit();
        Launch();
        Assert.True(Object("Home/HomeScreen").activeSelf);
        Lei31AdManager.Instance.ShowSaveRewardVideo();
        Assert.Equal("", Errors.ToString());
    }

    [Fact]
    public void AdSelecterRotatesByShowTimeAndSkipsProvidersWithoutTheUnit()
    {
        // Provider a shows interstitials twice per turn and b once, so the rotation repeats a, a,
        // b. A unit with ShowTime 0 or missing from a config is skipped, which leaves banners to a
        // alone and reward videos to b alone.
        var a = new NullableControl(Config((AdUnitType.Banner, 1), (AdUnitType.Interstitial, 2), (AdUnitType.RewardVideo, 0)));
        var b = new NullableControl(Config((AdUnitType.Interstitial, 1), (AdUnitType.RewardVideo, 1)));
        var selecter = new AdSelecter(new List<AbstructAdControl> { a, b });

        Assert.Equal(new[] { a, a, b, a, a, b }, Enumerable.Range(0, 6).Select(i => selecter.SelectControl(AdUnitType.Interstitial)));
        Assert.Equal(new[] { a, a }, new[] { selecter.SelectControl(AdUnitType.Banner), selecter.SelectControl(AdUnitType.Banner) });
        Assert.Equal(new[] { b, b }, new[] { selecter.SelectControl(AdUnitType.RewardVideo), selecter.SelectControl(AdUnitType.RewardVideo) });
    }

    /// <summary>
    /// Builds a provider config holding one unit entry per given type and show count.
    /// </summary>
    private static SdkConfigData Config(params (AdUnitType Type, int ShowTime)[] units)
    {
        var config = new SdkConfigData();
        config.UseUnitConfigs.AddRange(units.Select(u => new SdkUnitConfigType { Type = u.Type, ShowTime = u.ShowTime }));
        return config;
    }

    [Fact]
    public void MapDataRoundTripKeepsEachPiecesParametersAndShippedLevelsReadBackByteForByte()
    {
        StartLevel(1);
        var map = Object("Map").GetComponent<Map>();
        var pieces = new (LevelComponentType Type, float[] Parameters)[]
        {
            (LevelComponentType.MoveFloor, new[] { 1f, -2f, 3f }), (LevelComponentType.ScaleFloor, new[] { 1.5f }),
            (LevelComponentType.Teeterboard, new[] { -1f }), (LevelComponentType.UpDownFloorAuto, new[] { -6f, 0.5f }),
            (LevelComponentType.UpDownFloorOrgan, new[] { -6f, 0f, 7f }), (LevelComponentType.Mushroom, new[] { 2f }),
            (LevelComponentType.Organ, new[] { 7f }), (LevelComponentType.CarrotLevel, new[] { 2f }),
        };
        var data = new MapData { SpawnPosition = new Vector3(1f, 2f, 3f), EndFloorPosition = new Vector3(-1f, 17.75f, 5f) };
        data.SpawnPointDatas.Add(new Vector3(0.5f, -1f, 9f));
        foreach (var piece in pieces)
        {
            data.LevelComponents.Add(new LevelComponentData
            {
                Type = piece.Type, LocalPosition = new Vector3(2.5f, 11.75f, 4f), LocalRotation = 30f,
                LocalScale = new Vector3(2f, 0.5f, 3f), Size = new Vector2(3f, 0.5f), Parameters = piece.Parameters.ToList(),
            });
        }

        var read = new MapData();
        // On the round trip every z is dropped from positions and the scale's z comes back as 1.
        // The x, y, rotation and size values survive.
        read.ParseFromBytes(data.ConvertToBytes());
        Assert.Equal((new Vector3(1f, 2f, 0f), new Vector3(-1f, 17.75f, 0f)), (read.SpawnPosition, read.EndFloorPosition));
        Assert.Equal(new[] { new Vector3(0.5f, -1f, 0f) }, read.SpawnPointDatas);
        Assert.All(read.LevelComponents, c => Assert.Equal((new Vector3(2.5f, 11.75f, 0f), 30f, new Vector3(2f, 0.5f, 1f), new Vector2(3f, 0.5f)),
            (c.LocalPosition, c.LocalRotation, c.LocalScale, c.Size)));
        // Parameters are compared by building each piece in the map from the read data and having
        // it serialize itself. Each piece's own parsing must therefore keep its parameters in
        // order.
        Assert.Equal(pieces.Select(p => (p.Type, string.Join(",", p.Parameters))),
            read.LevelComponents.Select(c => map.CreateLevelComponent(c).GetComponent<LevelComponentBase>().ParseToData())
                .Select(c => (c.Type, string.Join(",", c.Parameters))));

        // Shipped levels 1 to 13 must re-encode to exactly the bytes of their resource files, so
        // the encoder stays compatible with existing level data.
        for (int level = 1; level <= 13; level++)
        {
            byte[] file = Resources.Load<TextAsset>(LevelLoader.GetLevelPath(level)).bytes;
            Assert.Equal(file, LevelLoader.LoadMapData(level).ConvertToBytes());
        }

        // Pins one known piece of level 3 by its parsed values, not only by its re-encoding.
        LevelComponentData organFloor = LevelLoader.LoadMapData(3).LevelComponents[8];
        Assert.Equal((LevelComponentType.UpDownFloorOrgan, new Vector3(4f, 19.75f, 0f), new Vector2(3f, 0.5f), "-6,0,1"),
            (organFloor.Type, organFloor.LocalPosition, organFloor.Size, string.Join(",", organFloor.Parameters)));
    }

    [Fact]
    public void LevelsArePagedByTwelveInNumberOrderAndNumbersArePaddedToThreeDigits()
    {
        MapConfig config = MapConfig.Instance;
        // Thirteen levels in pages of twelve: page 1 holds 1–12 and page 2 only 13, so page 1 has
        // a next page and page 2 a previous one.
        Assert.Equal(Enumerable.Range(1, 12), config.GetLevelItems(1).Select(item => item.LevelNumber));
        Assert.Equal(new[] { 13 }, config.GetLevelItems(2).Select(item => item.LevelNumber));
        Assert.Equal((true, false, false, true), (config.HaveNextPage(1), config.HaveNextPage(2), config.HavePrePage(1), config.HavePrePage(2)));
        Assert.Equal(13, config.LastLevel);
        Assert.Equal(10, config.GetLevelItemByNumber(10).LevelNumber);

        // Numbers below 100 are left-padded with zeros to three digits, and 333 is unchanged.
        Assert.Equal(new[] { "007", "042", "333" }, new[] { 7, 42, 333 }.Select(LevelEntry.LevelNumberFormate));
    }

    [Fact]
    public void CarrotsCountOnlyTheirThreeSlotsAPerfectPassNeedsAllAndARestartClearsThem()
    {
        StartLevel(1);
        InGameModel model = InGame.Model;
        InGame.StateModel.CurrentState = InGameState.Playing;
        // Carrot slots are 0 to 2, so GetCarrot(3) is ignored. After 1, 3, 2 only slots 1 and 2
        // are set and the count is 2.
        model.GetCarrot(1);
        model.GetCarrot(3);
        model.GetCarrot(2);
        Assert.Equal(new[] { false, true, true }, model.CarrotOwnList);
        Assert.Equal(2, model.OwnCarrotCount);
        Assert.True(Object("InGame/PlayingUI/Carrot2").activeSelf);
        Assert.False(model.IsPrefectPassLevel);

        // With two of three carrots, ending plays the normal win clip, not the perfect one.
        InGame.StateModel.CurrentState = InGameState.End;
        Assert.True(Playing(InGame.WinClip));
        Assert.False(Playing(InGame.PrefectWinClip));

        // Going back to Standby clears the collected carrots for a restart.
        InGame.StateModel.CurrentState = InGameState.Standby;
        Assert.Equal(new[] { false, false, false }, model.CarrotOwnList);
        InGame.StateModel.CurrentState = InGameState.Playing;
        model.GetCarrot(0);
        model.GetCarrot(1);
        model.GetCarrot(2);
        Assert.True(model.IsPrefectPassLevel);
        // Ending with all three carrots plays the perfect clip and stores the level's carrots as
        // owned. Slot 0 is checked.
        InGame.StateModel.CurrentState = InGameState.End;
        Assert.True(Playing(InGame.PrefectWinClip));
        Assert.True(PlayerDataStorage.GetIsLevelCarrotOwn(1, 0));
    }

    /// <summary>
    /// True when any AudioSource in the scene is currently playing the given clip.
    /// </summary>
    private static bool Playing(AudioClip clip)
    {
        return UnityEngine.Object.FindObjectsOfType<AudioSource>().Any(source => source.isPlaying && source.clip == clip);
    }
}
