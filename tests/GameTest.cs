using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh: an empty PlayerPrefs file, a cleared engine, the scripts'
/// statics as a new run of the program has them.</summary>
public abstract class GameTest
{
    static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PrefsFile);
        File.Delete(PrefsFile);
        Host.Clear();
        Buttons.isOpen = false;
        SelectShip.nname = null;
        SelectOther.nname = null;
        foreach (string name in new[] { "OnPurchaseConsumable", "OnPurchaseNonConsumable" })
            typeof(PurchaseManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    /// <summary>Saves the given PlayerPrefs, then starts the program as a new run would, reading the file.</summary>
    protected static void Start(params (string key, object value)[] prefs)
    {
        foreach ((string key, object value) in prefs)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else PlayerPrefs.SetString(key, (string)value);
        }
        PlayerPrefs.Save();
        Host.Clear();
        Play.Load();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Play.Run(command);
    }

    /// <summary>What the program prints while the action runs.</summary>
    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static int Score { get { return int.Parse(MainScene.Score.text); } }

    protected static int Saved(string key) { return int.Parse(SavedText(key)); }

    /// <summary>A value as the PlayerPrefs file holds it.</summary>
    protected static string SavedText(string key)
    {
        string line = File.ReadAllLines(PrefsFile).FirstOrDefault(l => l.StartsWith(key + "\t"));
        return line == null ? null : line.Split('\t')[2];
    }

    protected static bool InScene(string name) { return Host.Scene.Any(go => go.name == name); }

    /// <summary>Taps Start and waits out the intro, up to the spawners' first turn.</summary>
    protected static void StartRun() { Do("tap Start", "wait 5.3"); }

    /// <summary>Obstacles and diamonds pass through the ship, for runs that must last.</summary>
    protected static void Untouchable(bool untouchable = true)
    {
        MainScene.Ship.GetComponent<BoxCollider2D>().enabled = !untouchable;
    }

    protected static T Spawner<T>() where T : Component { return MainScene.Controls.GetComponent<T>(); }

    /// <summary>Sends a clone of a spawner's prefab onto the ship, as the spawner would.</summary>
    protected static GameObject DropOnShip(GameObject prefab)
    {
        GameObject dropped = UnityEngine.Object.Instantiate(prefab, MainScene.Ship.transform.position + new Vector3(0, 0.5f), Quaternion.identity);
        Host.Step();
        return dropped;
    }

    /// <summary>Runs frame by frame until the condition holds, at most the given seconds.</summary>
    protected static bool RunUntil(Func<bool> condition, int seconds = 150)
    {
        for (int i = 0; i < seconds * 50 && !condition(); i++) Host.Step();
        return condition();
    }
}
