/*
 * Lets text commands stand in for a player: Main registers the scenes and asks for the menu, runs
 * the argument commands, then reads standard input until it ends or a line is "quit". Run either
 * handles a command itself or passes a Type.Method word to Tap, which calls that public method by
 * reflection. Run then steps one frame of no time. After each command the popups whose scale is
 * not zero are printed, so the output reads as a record of what was on screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part for the game's scripts. It registers the two scenes, loads "Menu",
/// then turns each command read from standard input into taps, contacts or frames, and prints the
/// popups open after it. The commands are listed in the README.
/// </summary>
public static class Program
{
    /// <summary>Arguments are commands carried out as the menu loads, such as "net off" for a device offline at launch.</summary>
    public static void Main(string[] args)
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        foreach (string command in args) Run(command);
        // Runs one frame even when args is empty. A step first loads any scene that has been
        // requested and then starts the woken scripts.
        Engine.Step(0);
        PrintOpen();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim() == "") continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                Run(line.Trim());
            }
            catch (Exception e)
            {
                // A failing command is reported by exception type and message, and the loop goes
                // on. Run's closing step is skipped for that command, but the open popups are
                // still printed.
                Console.WriteLine("Error: " + e.GetType().Name + ": " + e.Message);
            }
            PrintOpen();
        }
    }

    /// <summary>Carries out one command, then runs a frame of no time so that its effects settle.</summary>
    public static void Run(string line)
    {
        // Splits into at most two parts, the command word and everything after it, so "screen 800
        // 600" gives the argument "800 600".
        string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "wait":
                // Runs ten frames of 0.1 s for each second asked for. Math.Round rounds halves to
                // even, so "wait 1.25" gives 12.5, then 12 frames, or 1.2 s. Zero or negative
                // values run no frame.
                for (int i = (int)Math.Round(Number(arg) * 10); i > 0; i--) Engine.Step(0.1f);
                break;
            case "hit":
                // The argument is a tag. The first object with that tag has its Collider passed to
                // every component of the player object that has OnTriggerEnter.
                LevelManager.Agent.mPlayer.SendMessage("OnTriggerEnter", Find(arg, true).GetComponent<Collider>());
                break;
            case "crash":
                GameObject player = LevelManager.Agent.mPlayer, obstacle = Find("Obstacle", true);
                // Both sides receive OnCollisionEnter, each with a Collision that carries only the
                // other side's transform.
                player.SendMessage("OnCollisionEnter", new Collision { transform = obstacle.transform });
                obstacle.SendMessage("OnCollisionEnter", new Collision { transform = player.transform });
                break;
            case "slide":
                AudioManager audio = (AudioManager)UnityEngine.Object.FindObjectOfType(typeof(AudioManager));
                audio.MusicSlider.value = Number(arg);
                // The volume handler is called by hand once the slider value is set.
                audio.OnVolumeChange();
                break;
            case "net":
                // Any argument other than "on", or no argument, makes the device unreachable.
                Application.internetReachability = arg == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                break;
            case "platform":
                // The name must match a RuntimePlatform member exactly, such as Android.
                Application.platform = Enum.Parse<RuntimePlatform>(arg);
                break;
            case "screen":
                string[] size = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Screen.width = int.Parse(size[0]);
                Screen.height = int.Parse(size[1]);
                break;
            case "show":
                Console.WriteLine(Show(Find(arg, false)));
                break;
            default:
                // Any other first word is taken as Type.Method and handed to Tap together with the
                // argument.
                Tap(words[0], arg);
                break;
        }
        Engine.Step(0);
    }

    /// <summary>A button tap: calls Type.Method on the scene's component of that type.</summary>
    static void Tap(string target, string arg)
    {
        string[] parts = target.Split('.');
        // The type is looked up by its bare name in the assembly that holds GameMenu, so only the
        // game's types in the global namespace can be found.
        Type type = typeof(GameMenu).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no script " + parts[0]);
        object script = UnityEngine.Object.FindObjectOfType(type) ?? throw new ArgumentException("no " + parts[0] + " in this scene");
        foreach (MethodInfo m in type.GetMethods())
        {
            ParameterInfo[] ps = m.GetParameters();
            // Uses the first public method of that name whose parameter count matches: none
            // without an argument, one with it.
            if (m.Name != parts[1] || ps.Length != (arg == null ? 0 : 1)) continue;
            object[] args = null;
            if (arg != null)
            {
                Type p = ps[0].ParameterType;
                // The text becomes an int, an invariant-culture float, the object found by that
                // name, or, for any other parameter type, the string itself.
                args = new[] { p == typeof(int) ? int.Parse(arg) : p == typeof(float) ? Number(arg) : p == typeof(GameObject) ? Find(arg, false) : (object)arg };
            }
            // DoNotWrapExceptions lets the script's own exception reach Main's catch with its real
            // type instead of TargetInvocationException.
            m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            return;
        }
        throw new ArgumentException("no " + target + " taking " + (arg == null ? "nothing" : "one value"));
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same way whatever the machine's locale is.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>The scene object with that name ("Parent/child" for a child), or with that tag.</summary>
    public static GameObject Find(string key, bool byTag)
    {
        // Only one level is followed: "A/B" finds child B of the first object named or tagged A,
        // and anything after a second slash is ignored. A missing child throws.
        string[] path = key.Split('/');
        // Objects are searched in list order and the first match wins. Templates kept out of the
        // scene are never found.
        foreach (GameObject go in Engine.Objects)
            if ((byTag ? go.tag : go.name) == path[0])
                return path.Length == 1 ? go : go.transform.Find(path[1])?.gameObject ?? throw new ArgumentException("no object " + key);
        throw new ArgumentException("no object " + key);
    }

    static void PrintOpen()
    {
        List<string> open = OpenPopups();
        Console.WriteLine("Open: " + (open.Count == 0 ? "(none)" : string.Join(", ", open)));
    }

    /// <summary>The popups shown now: scale not zero.</summary>
    public static List<string> OpenPopups()
    {
        List<string> open = new List<string>();
        foreach (GameObject go in Engine.Objects)
            if (Scenes.IsPopup(go.name) && go.transform.localScale.x != 0) open.Add(go.name);
        return open;
    }

    /// <summary>
    /// Each part is added only when that component is present. Children are listed one level deep,
    /// each with its own active flag.
    /// </summary>
    static string Show(GameObject go)
    {
        string text = go.name + ": " + (go.activeSelf ? "active" : "inactive") + ", position " + go.transform.position + ", scale " + go.transform.localScale;
        if (go.GetComponent<Text>() != null) text += ", text \"" + go.GetComponent<Text>().text + "\" " + go.GetComponent<Text>().color;
        if (go.GetComponent<RawImage>() != null) text += ", texture " + go.GetComponent<RawImage>().texture?.name;
        if (go.GetComponent<Image>() != null) text += ", fill " + go.GetComponent<Image>().fillAmount.ToString(CultureInfo.InvariantCulture);
        if (go.GetComponent<RectTransform>() != null) text += ", anchored " + go.GetComponent<RectTransform>().anchoredPosition;
        if (go.GetComponent<Camera>() != null) text += ", field of view " + go.GetComponent<Camera>().fieldOfView.ToString(CultureInfo.InvariantCulture);
        if (go.GetComponent<Slider>() != null) text += ", value " + go.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture);
        for (int i = 0; i < go.transform.childCount; i++)
            text += "\n  " + go.transform.GetChild(i).gameObject.name + ": " + (go.transform.GetChild(i).gameObject.activeSelf ? "active" : "inactive");
        return text;
    }
}
