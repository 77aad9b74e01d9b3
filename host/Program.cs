using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds the scenes, then runs typed commands in game time.
/// </summary>
public static class Program
{
    private const float FrameTime = 1 / 60f;

    private const int FramesPerCommand = 5;

    public static void Main(string[] args)
    {
        Launch(args.Length > 0 ? args[0] : "Splash");

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                continue;
            }

            Console.WriteLine("> " + line);
            if (line == "quit")
            {
                break;
            }

            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        Application.Quit();
    }

    /// <summary>
    /// Registers the scene builders and loads the first scene; tests start the game the same way.
    /// </summary>
    public static void Launch(string scene)
    {
        SplashScene.Register();
        BasicComponentScene.Register();
        HomeScene.Register();
        LevelStageScene.Register();
        LevelFactoryScene.Register();

        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Player.Step(FrameTime);
    }

    public static void Run(string line)
    {
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);

        switch (command)
        {
            case "click":
                Click(rest);
                break;
            case "slide":
                Slide(rest.Substring(0, rest.LastIndexOf(' ')), Number(words[words.Length - 1]));
                break;
            case "touch":
            case "move":
                Input.SetMouse(new Vector3(Number(words[0]), Number(words[1]), 0), true);
                Frames();
                break;
            case "release":
                Input.SetMouse(Input.mousePosition, false);
                Frames();
                break;
            case "gui":
                // Typed lines are trimmed, so a label is matched without its edge spaces.
                GUILayout.Press(GUILayout.Shown.FirstOrDefault(label => label.Trim() == rest) ?? rest);
                Frames();
                break;
            case "guitext":
                GUILayout.Type(rest);
                Frames();
                break;
            case "wait":
                Player.Run(Number(rest));
                break;
            case "look":
                SceneKit.Look();
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                break;
        }
    }

    private static void Click(string path)
    {
        Button button = Active<Button>(path);
        if (button == null || !button.interactable)
        {
            Console.WriteLine("no active interactable button at " + path);
            return;
        }

        button.onClick.Invoke();
        Frames();
    }

    private static void Slide(string path, float value)
    {
        Slider slider = Active<Slider>(path);
        if (slider == null)
        {
            Console.WriteLine("no active slider at " + path);
            return;
        }

        slider.value = value;
        Frames();
    }

    /// <summary>
    /// The T on the object at path if that object is active in the hierarchy, else null.
    /// </summary>
    private static T Active<T>(string path) where T : Component
    {
        GameObject target = SceneKit.Find(path);
        return target != null && target.activeInHierarchy ? target.GetComponent<T>() : null;
    }

    private static void Frames()
    {
        for (int i = 0; i < FramesPerCommand; i++)
        {
            Player.Step(FrameTime);
        }
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
