using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host's scenes and commands, as a player would, with a saved-values
/// file of its own for each test.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string prefs = Path.GetTempFileName();

    protected Play()
    {
        PlayerPrefs.FilePath = prefs;
        Diamond_Script.Diamond_triggered = 0;
    }

    public void Dispose() => File.Delete(prefs);

    /// <summary>Starts the game afresh at that scene; the saved values stay.</summary>
    protected static void Launch(int scene = 0)
    {
        Engine.Reset();
        Program.Start(scene);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Do(line);
    }

    protected static bool Shown(string path) => Commands.Find(path).activeInHierarchy;
    protected static bool Exists(string name) => Engine.Objects.Any(o => o.name == name);
    protected static T Get<T>(string path) => (T)Commands.Resolve(path);
    protected static T The<T>() where T : Component => Engine.Objects.SelectMany(o => o.GetComponents<T>()).First();
    protected static int Saved(string key) => PlayerPrefs.GetInt(key);
    protected static void Save(string key, int value) => PlayerPrefs.SetInt(key, value);

    /// <summary>What the lines write to standard output.</summary>
    protected static string Output(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { Do(lines); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
