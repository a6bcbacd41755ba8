using System;
using System.IO;
using UnityEngine;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scene, woken as the engine does, and what the tests read of it.
/// </summary>
static class Game
{
    public static Scene Wake(Action<Scene> settings = null)
    {
        Scene scene = new Scene();
        if (settings != null) settings(scene);
        EngineHost.Wake();
        return scene;
    }

    public static void Click(this Scene scene, string method)
    {
        scene.Missions.SendMessage(method, null);
    }

    // Drives into the marker and launches its mission from the loading box.
    public static void Launch(this Scene scene, int id)
    {
        scene.Reach(id);
        EngineHost.Wait(1.5f);
        scene.Click("onClickLaunchMission");
    }

    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
}
