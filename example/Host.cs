// The host's commands: each runs, then one frame passes (wait runs its seconds of frames).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DarkTonic.MasterAudio;
using PathologicalGames;
using UnityEngine;

static partial class Host
{
    public static void Start(string level)
    {
        // Both the current and the default thread culture are set to invariant, so the float that
        // wait parses and the numbers that Show prints read the same in any locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Build is set as the level builder before the first Load, so the starting level is built
        // by it as well.
        Engine.BuildLevel = Build;
        Engine.Load(level);
        Engine.Frame();
    }

    /// <summary>Runs one command line; false once the host should end.</summary>
    public static bool Do(string line)
    {
        // With a count of 4, the last word keeps the rest of the line: "tap btn OnClick a b" gives
        // w[3] = "a b".
        string[] w = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        // rest is everything after the command word, so a gui label that contains spaces reaches
        // Click whole.
        string rest = line.Trim().Substring(w[0].Length).Trim();
        // When Command returns false, no frame follows. A missing argument
        // (IndexOutOfRangeException), a bad number (FormatException) or an unknown key name
        // (ArgumentException) prints the line and lets no frame pass.
        try { if (!Command(w, rest)) return !Engine.Quitting; }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("bad command: " + line.Trim());
            return true;
        }
        Engine.Frame();
        return !Engine.Quitting;
    }

    /// <summary>Runs the command; true when a frame should follow.</summary>
    static bool Command(string[] w, string rest)
    {
        // The cases that return false are quit, wait (Run passes its own frames), show and unknown
        // words. The others return true, so Do then runs one frame.
        switch (w[0])
        {
            case "quit": Engine.Quitting = true; return false;
            case "wait": Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); return false;
            case "show": Console.Write(Show()); return false;
            case "tap":
                GameObject target = Named(w[1]);
                if (target != null) target.SendMessage(w[2], w.Length > 3 ? w[3] : null);
                break;
            case "key": Engine.Press(Enum.Parse<KeyCode>(w[1])); break;
            case "gui": Engine.Click(rest); break;
            case "hit": Hit(w[1]); break;
            case "touch":
            case "leave":
                GameObject a = Named(w[1]), b = Named(w[2]);
                if (a != null && b != null) { if (w[0] == "touch") Engine.Touch(a, b); else Engine.Leave(a, b); }
                break;
            default: Console.WriteLine("unknown command: " + w[0]); return false;
        }
        return true;
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so an inactive panel is reported as missing and
    /// gives null.
    /// </summary>
    static GameObject Named(string name)
    {
        GameObject g = GameObject.Find(name);
        if (g == null) Console.WriteLine("no active object " + name);
        return g;
    }

    /// <summary>A new object of that tag from the "game" pool touches the player.</summary>
    static void Hit(string tag)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player == null || !PoolManager.Pools.ContainsKey("game")) { Console.WriteLine("no player here"); return; }
        // "collider" spawns the "enemy" prefab, whose trigger child carries that tag. For example,
        // "hit collider" makes that child touch the player rather than the enemy's root.
        Transform t = PoolManager.Pools["game"].Spawn(tag == "collider" ? "enemy" : tag);
        if (t == null) return;
        t.position = player.transform.position;
        // GetComponentsInChildren includes the root, so a root with the tag is chosen first. When
        // no object has the tag, the root touches the player.
        GameObject toucher = t.GetComponentsInChildren<Transform>().Select(c => c.gameObject).FirstOrDefault(g => g.tag == tag) ?? t.gameObject;
        Engine.Touch(toucher, player);
    }

    public static string Show()
    {
        List<string> lines = new List<string>
        {
            "level: " + Application.loadedLevelName,
            "time scale: " + Time.timeScale,
            "panels: " + string.Join(", ", panels.Where(p => p && p.activeInHierarchy).Select(p => p.name)),
        };
        foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
            if (g.GetComponent<UILabel>() != null) lines.Add("label " + g.name + ": " + g.GetComponent<UILabel>().text);
        // Prefs are sorted by key, so show prints them in the same order every time.
        lines.Add("prefs: " + string.Join(", ", PlayerPrefs.Store.OrderBy(p => p.Key).Select(p => p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
        lines.Add("sounds: " + string.Join(", ", MasterAudio.playing));
        return string.Join(Environment.NewLine, lines) + Environment.NewLine;
    }
}
