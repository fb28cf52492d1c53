using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Loads a host scene on a fresh data folder and runs simulated frames, as the start does.</summary>
public static class Game
{
    /// <summary>Fresh data folder with the given savefile.json and savefilperma.json, then the scene.</summary>
    public static void Load(string scene, string save = null, string perma = null, int seed = 1)
    {
        Env.Fresh(seed);
        if (save != null) Save("savefile.json", save);
        if (perma != null) Save("savefilperma.json", perma);
        GameHost.Scenes.Register();
        HostHooks.LoadFirstScene(scene);
    }

    public static void Run(double seconds)
    {
        for (int i = 0, n = (int)Math.Round(seconds * 60); i < n && !HostHooks.QuitRequested; i++) HostHooks.Step();
    }

    public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindAnyObjectByType<T>(); }

    public static GameObject Named(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => g.name == name);
    }

    public static int Count(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == name);
    }

    public static void Click(string button) { GameHost.InputScript.Click(button); }

    public static void Save(string file, string json) { File.WriteAllText(Path.Combine(Env.Data, file), json); }

    public static string Read(string file) { return File.ReadAllText(Path.Combine(Env.Data, file)); }

    public static void NoExceptions() { Assert.Equal(0, HostHooks.ExceptionCount); }
}
