/*
 * Shared base for the game tests: each test instance sends console output into Log and Errors, so
 * tests can check messages and require an empty error stream. Tests run one at a time because the
 * game, Console, Screen and Application are process-wide. Launch starts a scene and runs the
 * player clock; Do passes each typed command to the host; RunUntil steps single frames. Object and
 * TextOf find scene objects by path, and InGame and Scene read the current game state.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game through the host with a save folder of its own, and quits it after.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Log = new StringWriter();

    protected readonly StringWriter Errors = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(Log);
        Console.SetError(Errors);
        // A new GUID per test instance gives every test an empty save folder of its own.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "rabbit-tests", Guid.NewGuid().ToString("N"));
    }

    public void Dispose()
    {
        Quit();
        // The static purchase answer is cleared so the next test starts without it.
        UnityPurchasing.AnswerPaid = false;
        Directory.Delete(Application.persistentDataPath, true);
    }

    protected static void Launch(string scene = "Splash", float seconds = 8)
    {
        Program.Launch(scene);
        Player.Run(seconds);
    }

    /// <summary>
    /// The first quit's OnDisable calls make a new App; the second quit releases it too.
    /// </summary>
    protected static void Quit()
    {
        Application.Quit();
        Application.Quit();
        Player.Reset();
    }

    protected static void StartLevel(int number)
    {
        Launch();
        App.Instance.StartLevel(number);
        Do("wait 1.2");
    }

    protected static void RunUntil(Func<bool> done)
    {
        // At most 600 frames of 1/60 s, ten simulated seconds; it returns quietly when the
        // condition never holds, leaving the caller's asserts to fail.
        for (int i = 0; i < 600 && !done(); i++)
        {
            Player.Step(1 / 60f);
        }
    }

    protected static void Do(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Run(line);
        }
    }

    protected static GameObject Object(string path)
    {
        return SceneKit.Find(path);
    }

    protected static string TextOf(string path)
    {
        return Object(path).GetComponent<Text>().text;
    }

    protected static InGame InGame
    {
        get { return Object("InGame").GetComponent<InGame>(); }
    }

    protected static string Scene
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
    }
}
