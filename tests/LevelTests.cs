/*
 * Plays levels through pointer commands and checks the level select, the map built from level
 * files, death and revival, winning and the chapter end. The Play helper turns short "jump"
 * scripts into touch, move, release and wait commands, keeping the pointer's x position in _x
 * between jumps. Progress is read back through PlayerDataStorage and the UI texts.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    private const string Panel = "Home/RabbitLevelPanel/";

    /// <summary>
    /// The jumps that take level 1 to its last floor; the win test adds one more jump.
    /// </summary>
    private const string LevelOneToTheLastFloor = "jump 0;jump -7;jump 7;jump 5;jump -7";

    /// <summary>
    /// Each drag step moves this by 30 px and it is never reset, so every touch starts where the
    /// last drag ended. xUnit makes a new instance per test, so each test starts at 540.
    /// </summary>
    private int _x = 540;

    [Fact]
    public void LevelSelectPagesThroughTheLevelsAndStartsTheOpenOne()
    {
        Launch();
        Do("click Home/HomeScreen/BtnStartGame", "wait 1");
        // On a fresh save only level 1 is open; each of the twelve entries shows its number with
        // three digits.
        for (int i = 1; i <= 12; i++)
        {
            string entry = Panel + "Entries/Entry" + i.ToString("00");
            Assert.Equal(i == 1, Object(entry).GetComponent<Button>().interactable);
            Assert.Equal(i == 1, Object(entry + "/Title").activeSelf);
            Assert.Equal(i.ToString("000"), TextOf(entry + "/Number"));
        }

        Assert.Equal("012", TextOf(Panel + "ToLevelNumber"));
        Assert.False(Object(Panel + "PrePage").activeSelf);

        // The second page holds only level 13, and the current page is saved.
        Do("click " + Panel + "NextPage");
        Assert.Equal(2, PlayerDataStorage.GetCurrentPage());
        Assert.Equal("013", TextOf(Panel + "Entries/Entry01/Number"));
        Assert.False(Object(Panel + "Entries/Entry01").GetComponent<Button>().interactable);
        Assert.False(Object(Panel + "Entries/Entry02").activeSelf);
        Assert.False(Object(Panel + "NextPage").activeSelf);

        // The click starts level 1, but the scene is still Home until a second has passed.
        Do("click " + Panel + "PrePage", "click " + Panel + "Entries/Entry01");
        Assert.Equal(1, PlayerDataStorage.GetCurrentPage());
        Assert.Equal("Home", Scene);
        Do("wait 1");
        Assert.Equal("LevelStage", Scene);
        Assert.Equal(1, Object("Map").GetComponent<Map>().CurrentLevel);
        // The map holds one piece for each component in level 1's data.
        Assert.Equal(LevelLoader.LoadMapData(1).LevelComponents.Count, Object("Map/Pieces").transform.childCount);
        Assert.Equal("1", TextOf("InGame/PlayingUI/LevelNumber"));
        Assert.Equal("", Errors.ToString());
    }

    [Fact]
    public void TheMapComesFromTheLevelFileAndPlayStartsOnAHold()
    {
        StartLevel(1);
        var pieces = Object("Map/Pieces").GetComponentsInChildren<LevelComponentBase>(true);
        // Inactive pieces are included (true), and types and x,y positions must match the level
        // data in the same order.
        Assert.Equal(
            LevelLoader.LoadMapData(1).LevelComponents.Select(c => (c.Type, c.LocalPosition.x, c.LocalPosition.y)),
            pieces.Select(p => (p.Type, p.transform.localPosition.x, p.transform.localPosition.y)));

        Vector3 start = InGame.Rabbit.Transform.position;
        Do("wait 1");
        Assert.Equal(InGameState.Standby, InGame.StateModel.CurrentState);
        // In standby the rabbit stays where it was placed.
        Assert.Equal((start.x, start.y), (InGame.Rabbit.Transform.position.x, InGame.Rabbit.Transform.position.y));

        // A held touch without a drag starts play.
        Play("jump 0");
        Assert.Equal(InGameState.Playing, InGame.StateModel.CurrentState);
        Assert.True(InGame.Rabbit.MoveModel.IsGrounded);
        // The first floor sits at 2.75 and is 0.5 high.
        Assert.Equal(3f, InGame.Rabbit.Transform.position.y, 2);
        Assert.True(Object("InGame/PlayingUI/Carrot1").activeSelf);
        Assert.False(Object("InGame/PlayingUI/Carrot2").activeSelf);

        Play("jump -7");
        Assert.True(Object("InGame/PlayingUI/Key1").activeSelf);
        Assert.Equal("", Errors.ToString());
    }

    [Fact]
    public void AHighFallKillsOnLandingAndTheSaveScreenRevivesWithAMooncake()
    {
        StartLevel(1);
        // The last jump waits 0 s so RunUntil can watch the fall from its start.
        Play("jump 0;jump -7;jump 7;jump 5;jump 8 0");
        RunUntil(() => InGame.Rabbit.MoveModel.IsFallingHigh);
        Assert.Equal(InGameState.Playing, InGame.StateModel.CurrentState);
        RunUntil(() => InGame.StateModel.CurrentState == InGameState.BallDead);
        Assert.True(InGame.Rabbit.MoveModel.IsGrounded);
        Vector3 death = InGame.Rabbit.Transform.position;
        // The death leaves exactly one tombstone for level 1, at the landing point.
        Assert.Equal(new[] { (death.x, death.y) }, PlayerDataStorage.GetLevelTombstones(1).Select(t => (t.x, t.y)));

        // The save screen appears between 0.95 and 1.05 s after the death.
        Do("wait 0.95");
        Assert.False(Object("InGame/SaveUI").activeSelf);
        Do("wait 0.1");
        Assert.True(Object("InGame/SaveUI").activeSelf);
        Assert.Equal("5", TextOf("InGame/SaveUI/MooncakeCount"));
        Assert.Equal("1", TextOf("InGame/SaveUI/DeadTime"));

        // With no mooncakes the revive shows a message and the rabbit stays dead; with 5 it
        // revives at the death x and saves 4.
        App.Instance.Model.MooncakeCount = 0;
        Do("click InGame/SaveUI/BtnUseMooncake");
        Assert.Equal("没有足够的复活桃心！", TextOf(SceneKit.FloatTextPath));
        Assert.Equal(InGameState.BallDead, InGame.StateModel.CurrentState);

        App.Instance.Model.MooncakeCount = 5;
        Do("click InGame/SaveUI/BtnUseMooncake");
        Assert.Equal(InGameState.Playing, InGame.StateModel.CurrentState);
        Assert.False(Object("InGame/SaveUI").activeSelf);
        Assert.Equal(4, PlayerDataStorage.GetMooncakeCount());
        Assert.Equal(death.x, InGame.Rabbit.Transform.position.x, 2);
        Assert.Equal("", Errors.ToString());
    }

    [Fact]
    public void WinningSavesTheResultsCountsTheCarrotsUpAndGoesToTheNextLevel()
    {
        StartLevel(1);
        Play(LevelOneToTheLastFloor + ";jump 4 0");
        RunUntil(() => InGame.StateModel.CurrentState == InGameState.End);
        Assert.True(Object("InGame/WinUI").activeSelf);
        Assert.Equal(1, PlayerDataStorage.GetPassMaxLevelNumber());
        Assert.Equal(3, PlayerDataStorage.GetSumCarrot());
        Assert.True(Enumerable.Range(0, 3).All(i => PlayerDataStorage.GetIsLevelCarrotOwn(1, i)));
        // 6 is one more than the 5 shown on the save screen of the fresh save in the death test.
        Assert.Equal(6, PlayerDataStorage.GetMooncakeCount());

        // The carrot count climbs from 0, is at 1 or 2 after 1.25 s and reaches 3 by 1.75 s.
        Assert.Equal("0", TextOf("InGame/WinUI/SumCarrot"));
        Do("wait 1.25");
        Assert.InRange(int.Parse(TextOf("InGame/WinUI/SumCarrot")), 1, 2);
        Do("wait 0.5");
        Assert.Equal("3", TextOf("InGame/WinUI/SumCarrot"));

        Do("click InGame/WinUI/BtnNextLevel", "wait 1.2");
        Assert.False(Object("InGame/WinUI").activeSelf);
        Assert.Equal(InGameState.Standby, InGame.StateModel.CurrentState);
        Assert.Equal(2, Object("Map").GetComponent<Map>().CurrentLevel);
        Assert.Equal("2", TextOf("InGame/PlayingUI/LevelNumber"));
        Assert.Equal("", Errors.ToString());
    }

    [Fact]
    public void WinningTheLastLevelPlaysTheChapterEndThenGoesHome()
    {
        // Marking level 12 as passed opens level 13 without playing the others.
        PlayerDataStorage.SetPassMaxLevelNumber(12);
        StartLevel(13);
        Play("jump 0;jump -7;jump 7;jump -7;jump 7;jump 0 2");
        Assert.True(Object("InGame/WinUI").activeSelf);
        Assert.Equal(13, PlayerDataStorage.GetPassMaxLevelNumber());

        // For 2.5 s the end-of-chapter scene plays in LevelStage; 2 s later the game is back on
        // Home.
        Do("click InGame/WinUI/BtnNextLevel", "wait 2.5");
        Assert.Equal("LevelStage", Scene);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<EndGameChapter>());
        Do("wait 2");
        Assert.Equal("Home", Scene);
        Assert.True(Object("Home/HomeScreen").activeSelf);
        Assert.Equal("", Errors.ToString());
    }

    /// <summary>
    /// Typed commands joined with ';'. "jump N [wait]" is the macro of the proven scripts: a touch
    /// (held 0.4 s when N is 0), N drag steps of 30 px, a release and a wait of 1 s by default.
    /// </summary>
    private void Play(string script)
    {
        // Each part is either a plain host command or a jump. For example, "jump -3" at _x 540
        // gives touch 540 960, wait 0, moves to 510, 480 and 450, release and wait 1, leaving _x
        // at 450.
        foreach (string line in script.Split(';'))
        {
            string[] words = line.Split(' ');
            if (words[0] != "jump")
            {
                Do(line);
                continue;
            }

            int steps = int.Parse(words[1]);
            // A jump of 0 is held 0.4 s before release; any other jump is dragged at once.
            Do("touch " + _x + " 960", steps == 0 ? "wait 0.4" : "wait 0");
            for (int i = 0; i < Math.Abs(steps); i++)
            {
                Do("move " + (_x += Math.Sign(steps) * 30) + " 960");
            }

            Do("release", "wait " + (words.Length > 2 ? words[2] : "1"));
        }
    }
}
