/*
 * Builds the scene, applies the command-line options to Config, the saved settings and the mission
 * manager, wakes the scene, then runs one command per line of standard input until the input ends.
 * The options must be applied after the Scene is constructed and before EngineHost.Wake, so that
 * Awake and Start see them. Each command is echoed and run inside a try, so a failing command
 * prints its message instead of ending the program. After each command, a dump of the state
 * follows, read from Config, the scene objects and the engine's settings.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part for the game's scripts: lays out the scene, applies the inspector's and
/// the saved settings, wakes the scene, then passes on the commands read from standard input and
/// prints the state the game left after each one.
/// </summary>
public static class Program
{
    /// <summary>
    /// Indexed by Config.Step, in the order of the STEP_ constants 0 to 4.
    /// </summary>
    static readonly string[] StepNames = { "normal", "loading mission", "mission win", "mission lost", "loading fuel" };

    public static int Main(string[] args)
    {
        // Built before the options are read. Its constructor calls EngineHost.Reset, which clears
        // PlayerPrefs, so stars saved before it would be lost, and --direct needs its markers to
        // exist.
        Scene scene = new Scene();
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                // Each option that takes a value reads the next argument through ++i, so the loop
                // then skips that argument.
                case "--quality": Config.Quality = int.Parse(args[++i]); break;
                case "--stars":
                    // For example, --stars 3=2 saves 2 under mission_3.
                    string[] saved = args[++i].Split('=');
                    PlayerPrefs.SetInt("mission_" + saved[0], int.Parse(saved[1]));
                    break;
                case "--direct":
                    scene.Mission.DirectLaunch = true;
                    // An id missing from the mission table gives position -1, and Markers[-1]
                    // throws before anything is woken.
                    scene.Mission.TestMission = scene.Marker(int.Parse(args[++i]));
                    break;
                case "--win": scene.Mission.DirectWin = true; break;
                case "--lost": scene.Mission.DirectLost = true; break;
                case "--no-spawn": scene.Mission.DontSpawnMission = true; break;
                default:
                    // Any other argument, including a value with no option before it, prints the
                    // usage and ends with exit code 2.
                    Console.Error.WriteLine("usage: example [--quality N] [--stars ID=N]... [--direct ID [--win|--lost]] [--no-spawn]");
                    return 2;
            }
        }

        // Awake and Start run only now, after every option has set its field.
        EngineHost.Wake();
        PrintState(scene);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A blank line gives no words and is skipped with no echo and no state dump.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                switch (words[0])
                {
                    case "reach": scene.Reach(int.Parse(words[1])); break;
                    // Calls the named method on the Missions object's scripts. A name that none of
                    // them has only logs a missing receiver.
                    case "click": scene.Missions.SendMessage(words[1], null); break;
                    // Time passes in frames of 1/64 s, so wait 1.5 runs 96 frames.
                    case "wait": EngineHost.Wait(Number(words[1])); break;
                    case "move": scene.Player.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3])); break;
                    case "quality": scene.Quality.SetQuality(Number(words[1])); break;
                    // An unknown command prints the help and, through continue, skips the state
                    // dump.
                    default: Console.WriteLine("commands: reach ID | click METHOD | wait SECONDS | move X Y Z | quality I"); continue;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            PrintState(scene);
        }
        return 0;
    }

    /// <summary>
    /// Invariant culture, so 1.5 parses the same in any locale.
    /// </summary>
    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static string OnOff(bool on)
    {
        return on ? "on" : "off";
    }

    static void PrintState(Scene scene)
    {
        Vector3 p = scene.Player.transform.position;
        // Only the first listed prefab name is printed.
        string prefab = scene.Prefabs().FirstOrDefault();
        CameraMove cam = scene.Camera;
        Terrain t = scene.Terrain;
        Console.WriteLine("  step {0} ({1}), mission step {2}, player at {3} {4} {5}", Config.Step, StepNames[Config.Step], Config.MissionStep, p.x, p.y, p.z);
        Console.WriteLine("  boxes: loading mission {0}, refuel {1}, win {2}, lost {3}; message \"{4}\"",
            OnOff(scene.Loading.shown[0]), OnOff(scene.Loading.shown[1]), OnOff(scene.Win.shown), OnOff(scene.Lost.shown), scene.Message.text);
        // Markers and stars each report only their first object.
        Console.WriteLine("  controls {0}, gui {1}, markers {2}, stars {3}, prefab {4}",
            OnOff(scene.AllControls.activeSelf), OnOff(Config.showGUI), OnOff(scene.Markers[0].gameObject.activeSelf),
            OnOff(scene.Stars.transform.Cast<Transform>().First().gameObject.activeSelf), prefab ?? "none");
        Console.WriteLine("  max speed {0}, camera angle {1}, height {2}, map {3}, police light {4}, stars saved [{5}]",
            scene.Player.GetComponent<CarControl>().maxSpeed, cam.AngleDefault, cam.currentHeight,
            OnOff(scene.Map.isActive), OnOff(scene.Player.GetComponent<GyroManage>().forceGyro),
            string.Join(" ", scene.Mission.tabStar));
        Console.WriteLine("  terrain: pixel error {0}, base map {1}, trees {2}, billboards {3}, fade {4}, grass {5} at {6}",
            t.heightmapPixelError, t.basemapDistance, t.treeDistance, t.treeBillboardDistance, t.treeCrossFadeLength, t.detailObjectDensity, t.detailObjectDistance);
        // Camera.main here is the Main Camera object that Scene adds, since it holds the only
        // Camera component.
        Console.WriteLine("  far clip {0}, {1}, fog {2}, anisotropic {3}, object distance {4}, refresh {5}",
            Camera.main.farClipPlane, Camera.main.renderingPath, OnOff(RenderSettings.fog), QualitySettings.anisotropicFiltering,
            Config.ObjectDistance, OnOff(Config.refreshObjectQuality));
    }
}
