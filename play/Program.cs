/*
 * Runs the game from standard input. Start registers the scene builders, resets the Engine and
 * loads Menu, and Main then hands each line to Do. Do turns a line into one of four things: a
 * timed wait, a key or tap followed by one frame, a listing of the scene, or a press of a script
 * handler. Press finds the one live script that has the named handler and refuses it while its
 * on-screen button is hidden. It then calls the handler inside a frame, as a button click would.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part on the stand-in. It builds the scenes, starts in the menu and
/// takes one typed command a line until the input ends or the game quits.
/// </summary>
public static class Program
{
    /// <summary>The on-screen button each controls handler is wired to: a hidden button can't be pressed.</summary>
    static readonly Dictionary<string, string> Buttons = new Dictionary<string, string>
    {
        ["cLeft"] = "Chan", ["cRight"] = "Chan", ["cThoi"] = "Chan", ["dJumpp"] = "Chan", ["eAttackkkk"] = "Chan",
        ["fSkill1"] = "b1", ["gSkill2"] = "b2", ["hSkill3"] = "b3",
    };

    public static void Main()
    {
        Start();
        // The loop ends when a script sets Application.quit or when standard input runs out; the
        // quit flag is checked before each read.
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null) Do(line);
    }

    public static void Start()
    {
        // Register must come before Load, since Load looks up the scene builder by name.
        Scenes.Register();
        Engine.Reset();
        Engine.Load("Menu");
    }

    public static void Do(string line)
    {
        // Runs of spaces count as one separator, and a blank line does nothing.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Numbers are parsed with the invariant culture, so "wait 0.5" means half a second in any
        // locale. Run rounds to whole 0.02 s frames, so 0.5 gives 25. A two-word command whose
        // argument fails to parse falls through every branch and is reported as unknown.
        if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            Engine.Run(seconds);
        else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
        {
            // The key is pressed before the frame so that this one Step sees it.
            Input.Press(key);
            Engine.Step();
        }
        else if (words[0] == "tap" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            Input.Tap(x, y);
            Engine.Step();
        }
        else if (words[0] == "look" && words.Length == 1) Look();
        else if (words.Length == 1) Press(words[0]);
        else Engine.Output("unknown command: " + line);
    }

    /// <summary>Presses the button wired to a handler, named alone or as Component.handler.</summary>
    static void Press(string command)
    {
        // With no dot, dot is -1, so component stays null and handler is the whole word. "fSkill1"
        // matches any script; "MadaraControll.fSkill1" matches only that class.
        int dot = command.IndexOf('.');
        string component = dot < 0 ? null : command.Substring(0, dot), handler = command.Substring(dot + 1);
        List<MonoBehaviour> found = new List<MonoBehaviour>();
        foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            // Only public parameterless instance methods count. Methods declared in the assembly
            // that holds MonoBehaviour are left out, so base-class members are never pressed.
            MethodInfo m = b.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            if (m != null && m.DeclaringType.Assembly != typeof(MonoBehaviour).Assembly && (component == null || b.GetType().Name == component)) found.Add(b);
        }
        if (found.Count == 0) { Engine.Output("unknown command: " + command); return; }
        // Two live matches, such as two controls scripts that both have cLeft, are listed so the
        // command can be retyped with a class prefix.
        if (found.Count > 1)
        {
            List<string> names = new List<string>();
            foreach (MonoBehaviour b in found) names.Add(b.GetType().Name + "." + handler);
            Engine.Output("several buttons have it: " + string.Join(", ", names));
            return;
        }
        MonoBehaviour target = found[0];
        // A controls handler checks the public field named in Buttons, so fSkill1 reads b1; other
        // handlers go to Card. A null result, from a missing field or no card, lets the press
        // through.
        GameObject shown = Buttons.TryGetValue(handler, out string button) ? target.GetType().GetField(button)?.GetValue(target) as GameObject : Card(target, handler);
        if (shown != null && !shown.activeInHierarchy)
        {
            Engine.Output("the " + handler + " button is hidden");
            return;
        }
        string scene = Engine.Scene;
        // The handler runs inside Step, after Start and before Update. An exception it throws is
        // counted in Engine.Errors and printed, and the loop goes on.
        Engine.Step(() =>
        {
            try { target.GetType().GetMethod(handler, Type.EmptyTypes).Invoke(target, null); }
            catch (TargetInvocationException e) { Engine.Errors++; Engine.Output("error: " + e.InnerException.Message); }
        });
        // A requested scene loads at the end of that Step, so one more frame runs to give the new
        // scene's scripts their Start.
        if (Engine.Scene != scene) Engine.Step();
    }

    /// <summary>The card an AdvN handler of a stage list stands on: a hidden (locked) card can't be pressed.</summary>
    static GameObject Card(MonoBehaviour list, string handler)
    {
        // BangStage lists pair with TienStage cards and bangIm lists with TienLennn cards; any
        // other script gets null.
        GameObject[] cards = list is BangStage ? UnityEngine.Object.FindObjectOfType<TienStage>()?.but
            : list is bangIm ? UnityEngine.Object.FindObjectOfType<TienLennn>()?.but : null;
        // AdvN maps to cards[N-1], so Adv5 gives cards[4]. A name not of that form, or N outside 1
        // to the card count, gives null.
        return cards != null && handler.StartsWith("Adv") && int.TryParse(handler.Substring(3), out int n) && n >= 1 && n <= cards.Length ? cards[n - 1] : null;
    }

    static void Look()
    {
        Engine.Output("scene " + Engine.Scene);
        // Only root objects of live, active hierarchies are listed, each with its world position.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
            if (t.parent == null) Engine.Output("  " + t.name + " " + t.position);
        Engine.Output("  HealthPla.Mau " + HealthPla.Mau.ToString("0.00", CultureInfo.InvariantCulture) + ", HealthEne.Mau " + HealthEne.Mau.ToString("0.00", CultureInfo.InvariantCulture));
    }
}
