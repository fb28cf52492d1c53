using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One data folder for the whole run, set before any save class is touched, emptied before each
/// test; the engine is reset and Random seeded so runs repeat.
/// </summary>
public static class Env
{
    public static readonly string Data = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);

    static Env()
    {
        System.AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (Directory.Exists(Data)) Directory.Delete(Data, true); };
    }

    public static void Fresh(int seed = 1)
    {
        HostHooks.DataPath = Data;
        if (Directory.Exists(Data)) Directory.Delete(Data, true);
        Directory.CreateDirectory(Data);
        HostHooks.Reset();
        Random.InitState(seed);
    }
}
