// Does Unity's part for the game: loads the GamePlay scene, runs frames of 1/30 s and turns typed commands
// into taps, time, drags and keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every engine step advances 1/30 s, and Wait converts seconds into a whole number of these
    /// steps.
    /// </summary>
    public const float FrameTime = 1f / 30;

    /// <summary>
    /// The scene's builder is registered before loading so the engine can build GamePlay. One frame
    /// then runs before any command is read.
    /// </summary>
    public static void Start()
    {
        Engine.RegisterScene("GamePlay", GamePlay.Build);
        Engine.LoadScene("GamePlay");
        Engine.Frame(FrameTime);
    }

    // Runs one typed command; false once the game has quit.
    public static bool Run(string line)
    {
        // A count of 2 keeps everything after the command word together as one argument. The
        // remainder can still start with spaces, so the argument is trimmed.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        // FirstOrDefault is null only for a blank line, which does nothing.
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "quit": return false;
            case "show": Console.Write(Show()); break;
            case "click": Click(argument); break;
            // The wait and drag commands act only on an argument that parses; Number prints the
            // complaint otherwise.
            case "wait": if (Number(argument, out float seconds)) Wait(seconds); break;
            case "drag": if (Number(argument, out float dx)) Drag(dx); break;
            case "key": Key(argument); break;
            default: Console.WriteLine("commands: show, click NAME, wait S, drag DX, key NAME, quit"); break;
        }
        // Any command, such as a tap on a quit button, can end the game, so this checks after
        // every command.
        return !Engine.QuitRequested;
    }

    /// <summary>
    /// Lists the active objects in hierarchy order. An object with both an enabled Text and an
    /// enabled Button gives two lines. The result always ends with a newline, even when nothing is
    /// listed.
    /// </summary>
    public static string Show()
    {
        List<string> lines = new List<string>();
        foreach (GameObject g in Engine.Hierarchy().Where(g => g.activeInHierarchy))
        {
            Text text = g.GetComponent<Text>();
            if (text != null && text.enabled) lines.Add(g.name + ": " + text.text);
            Button button = g.GetComponent<Button>();
            if (button != null && button.enabled) lines.Add("[" + g.name + "]" + (button.interactable ? "" : " (disabled)"));
        }
        return string.Join(Environment.NewLine, lines) + Environment.NewLine;
    }

    // Taps the active button with that name, or that ends in that Parent/Name path, in the next frame.
    public static bool Click(string name)
    {
        // The frame runs before the search, so objects switched on by the previous command are
        // already active and can be found.
        Engine.Frame(FrameTime);
        // "Play" matches "Canvas/MainMenu/Play". "Menu/Play" does not match it, because the suffix
        // must start at a "/".
        Button[] found = Engine.Hierarchy()
            .Where(g => g.activeInHierarchy && g.GetComponent<Button>() != null && (Path(g) == name || Path(g).EndsWith("/" + name)))
            .Select(g => g.GetComponent<Button>()).ToArray();
        // Both no match and several matches are refused, and several matches are listed by full
        // path.
        if (found.Length != 1)
        {
            Console.WriteLine(found.Length == 0 ? "no active button " + name : "which " + name + "? " + string.Join(", ", found.Select(b => Path(b.gameObject))));
            return false;
        }
        if (!found[0].interactable)
        {
            Console.WriteLine(name + " can't be tapped now");
            return false;
        }
        // An exception from a listener goes to Engine.Report rather than ending the command loop.
        // The tap still counts as made.
        try { found[0].onClick.Invoke(); }
        catch (Exception e) { Engine.Report(e); }
        return true;
    }

    public static void Wait(float seconds)
    {
        // The frame count is rounded to the nearest whole frame: 1.2 s gives 36 frames, and 0.01 s
        // gives 0. The loop stops early once the game has quit.
        for (int i = 0; i < Math.Round(seconds / FrameTime) && !Engine.QuitRequested; i++)
            Engine.Frame(FrameTime);
    }

    // Presses the pointer, moves it dx pixels sideways over five frames, and lets go.
    public static void Drag(float dx)
    {
        // Every drag starts at the same screen point, (540, 800).
        Vector3 at = new Vector3(540, 800, 0);
        Engine.SetPointer(true, at);
        Engine.Frame(FrameTime);
        for (int i = 1; i <= 5; i++)
        {
            // Each frame moves the pointer a fifth further: dx = 100 gives 20, 40, 60, 80 and 100.
            // Counting the press and the release, a drag takes 7 frames.
            Engine.SetPointer(true, at + new Vector3(dx * i / 5, 0, 0));
            Engine.Frame(FrameTime);
        }
        Engine.SetPointer(false, at + new Vector3(dx, 0, 0));
        Engine.Frame(FrameTime);
    }

    public static void Key(string name)
    {
        // The key name is matched without case, so "escape" gives KeyCode.Escape. Numeric text
        // parses too, so IsDefined rejects numbers that are not real keys.
        if (!Enum.TryParse(name, true, out KeyCode key) || !Enum.IsDefined(key))
        {
            Console.WriteLine("no key " + name);
            return;
        }
        // The frame after the press lets the game's update code see the key.
        Engine.PressKey(key);
        Engine.Frame(FrameTime);
    }

    static bool Number(string text, out float value)
    {
        // The invariant culture makes "0.5" parse the same way on any machine, with a sign or an
        // exponent allowed.
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return true;
        Console.WriteLine("not a number: " + text);
        return false;
    }

    /// <summary>
    /// Joins the names from the root down, for example "Canvas/GameOver/Restart".
    /// </summary>
    static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
}
