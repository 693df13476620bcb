// Drives the example host in this process, as its start command does, each time from the state
// of a new process: every static of the game, the stand-ins and the host goes back to its first
// value. The leaderboard stand-in runs on a free loopback port, reached through http_proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Run
{
    static readonly int port = LeaderboardServer.Start(0);
    static Dictionary<FieldInfo, object> first;
    public static StringWriter Output;

    public static void Reset()
    {
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        foreach (string setting in new[] { "PLAYERPREFS", "FB_ID", "FB_FIRST_NAME", "FB_LAST_NAME", "FB_EMAIL", "no_proxy", "NO_PROXY" })
            Environment.SetEnvironmentVariable(setting, null);
        if (first == null)
            first = new[] { typeof(PlayerControl), typeof(Engine), typeof(Host) }.SelectMany(a => a.Assembly.GetTypes())
                .Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<"))
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        // A first value that is an object (a list, a table, a random source) is made anew, empty.
        foreach (var p in first)
            p.Key.SetValue(null, p.Value == null || p.Value is string || p.Value.GetType().IsValueType ? p.Value : Activator.CreateInstance(p.Value.GetType()));
        Console.SetOut(Output = new StringWriter());
    }

    public static void Start(string level, params string[] commands)
    {
        Host.Start(level);
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Host.Do(c);
    }

    /// <summary>From Home, Play: the run begins.</summary>
    public static void Game(params string[] commands)
    {
        Start("Home", "tap ButtonControll play", "wait 1");
        Do(commands);
    }

    public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    public static string Label(string name) { return Find<UILabel>(name).text; }
    public static bool Active(string name) { return GameObject.Find(name) != null; }
    public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}
