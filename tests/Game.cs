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

    public static PlayerClass Player { get { return Game.Find<PlayerClass>(); } }

    /// <summary>Presses an upgrade card's button, offered or not, as the panel's pick does.</summary>
    public static void Pick(string card, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            PlayerClass p = Player;
            p.ui.allUpgrades.First(b => b.gameObject.name == card).onClick.Invoke();
            p.canLevel = false;
        }
    }

    /// <summary>Plays for the given seconds, moving the mouse onto the nearest zombie as a player aims.</summary>
    public static void Fight(double seconds)
    {
        for (double t = 0; t < seconds; t += 0.25)
        {
            Vector3 me = Player.transform.position;
            ZombieAI target = UnityEngine.Object.FindObjectsOfType<ZombieAI>().OrderBy(z => Vector2.Distance(z.transform.position, me)).FirstOrDefault();
            if (target != null)
            {
                Vector3 s = Camera.main.WorldToScreenPoint(target.transform.position);
                HostHooks.MouseTo(s.x, s.y);
            }
            Run(0.25);
        }
    }
}
