using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from wiped saved values in a file of its own, on a Linux device with the
/// network on and a wide screen, signed out, and reads what the stand-ins print.
/// </summary>
public abstract class GameTest : IDisposable
{
    static GameTest() { Scenes.Register(); }

    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        PlayerPrefs.file = Path.GetTempFileName();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Screen.width = 1920;
        Screen.height = 1080;
        GameCenterServicesManager.mConnected = false;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.file);
    }

    protected string Printed { get { return output.ToString(); } }
    protected int Count(string line) { return Printed.Split(line).Length - 1; }

    /// <summary>Loads the menu scene opening on the given screen, as the app's launch or a scene change does.</summary>
    protected static void Menu(string screen = "Menu")
    {
        GameMenu.mSelectedMenuScene = screen;
        SceneManager.LoadScene(0);
        Engine.Step(0);
    }

    /// <summary>Signs in at the menu, then picks a level in level selection.</summary>
    protected static void Play(int level)
    {
        Menu("LevelSelection");
        Run("LevelSelectionHandler.OnLevelSelect " + level);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    protected static GameObject Find(string name) { return Program.Find(name, false); }
    protected static string Text(string name) { return Find(name).GetComponent<UnityEngine.UI.Text>().text; }
    protected static bool Open(string popup) { return Program.OpenPopups().Contains(popup); }
    protected static bool Active(string name) { return Find(name).activeSelf; }
    protected static GameObject Player() { return LevelManager.Agent.mPlayer; }
}
