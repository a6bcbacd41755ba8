/*
 * Builds every object the game's scripts need, in a fresh engine state. That covers the player
 * car, the camera with its message and movement scripts, the GUI boxes, stars, advert, terrain and
 * quality manager. It also builds the Missions object, which holds ManageMission and one
 * StartMission marker per table entry. Markers are built in table order, so Markers[i] belongs to
 * Config.AllMissions[i]. Nothing is woken here: callers set options on the fields, then call
 * EngineHost.Wake.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Lays out the scene the way ManageMission and ManageQuality look it up. Markers stand 500 units
/// apart along x, one per mission of Config.AllMissions; every third one changes the car's speed
/// and the camera angle, and hides an object, while its mission runs.
/// </summary>
public class Scene
{
    public GameObject Player, Missions, AllControls, Stars, Advert;
    public Write Message;
    public CameraMove Camera;
    public MapGui Map;
    public LoadingMissionGui Loading;
    public WinGui Win;
    public LostGui Lost;
    public ManageMission Mission;
    public ManageQuality Quality;
    public Terrain Terrain;
    /// <summary>
    /// Touching Config runs its static constructor, which fills the mission table, so the array
    /// gets one slot per mission (20 in the tests).
    /// </summary>
    public StartMission[] Markers = new StartMission[Config.AllMissions.Count];

    public Scene()
    {
        // Clears the stub's object list, saved settings and pending Invokes first, so each Scene
        // starts empty even when several are built in one run.
        EngineHost.Reset();
        // StartMission reacts only to an object named Player.
        this.Player = new GameObject("Player");
        // Lies between the markers at x 1000 and 1500. The tests expect waking to respawn the car
        // at mission 3's ReSpawn (1000, 2, -20), about 241 units off, against about 261 for
        // mission 4's.
        this.Player.transform.position = new Vector3(1240, 0, 0);
        this.Player.AddComponent<PlayerMove>();
        this.Player.AddComponent<CarControl>();
        this.Player.AddComponent<GyroManage>();
        this.Player.AddComponent<Rigidbody>();
        // Reach passes this Collider to the markers' OnTriggerEnter.
        this.Player.AddComponent<Collider>();

        // Its Camera component is what Camera.main finds.
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        this.Message = camera.AddComponent<Write>();
        this.Camera = camera.AddComponent<CameraMove>();

        this.Map = new GameObject("MapButton").AddComponent<MapGui>();
        this.Loading = new GameObject("LoadingMissionBox").AddComponent<LoadingMissionGui>();
        this.Win = new GameObject("WinBox").AddComponent<WinGui>();
        this.Lost = new GameObject("LostBox").AddComponent<LostGui>();
        this.AllControls = new GameObject("AllControls");
        this.Stars = new GameObject("MainStars");
        this.Stars.AddComponent<StarsMain>();
        // Three children for StarsMain to switch on and off.
        for (int i = 0; i < 3; i++)
        {
            new GameObject("Star" + i).transform.parent = this.Stars.transform;
        }
        this.Advert = new GameObject("IASAdvertWinLost");
        this.Terrain = new GameObject("Terrain").AddComponent<Terrain>();
        this.Quality = new GameObject("Quality").AddComponent<ManageQuality>();

        this.Missions = new GameObject("Missions");
        this.Mission = this.Missions.AddComponent<ManageMission>();
        // The tests expect this AudioSource to be playing once a marker is reached.
        this.Missions.AddComponent<AudioSource>();
        for (int i = 0; i < this.Markers.Length; i++)
        {
            int id = Config.AllMissions[i].Id;
            GameObject marker = new GameObject("Mission" + id);
            // Markers must be children of Missions, because StartMission finds ManageMission
            // through transform.parent.
            marker.transform.parent = this.Missions.transform;
            marker.transform.position = new Vector3(i * 500, 0, 0);
            StartMission start = marker.AddComponent<StartMission>();
            start.ID = id;
            // The 1-based position in the table, not the Id.
            start.nbMission = i + 1;
            start.SpawnStart = new GameObject("SpawnStart" + id).transform;
            // The tests expect a launch to place the car at SpawnStart, 100 units ahead. Aborts
            // put it at ReSpawn, 20 units behind and raised by i.
            start.SpawnStart.position = new Vector3(i * 500, 0, 100);
            start.ReSpawn = new GameObject("ReSpawn" + id).transform;
            start.ReSpawn.position = new Vector3(i * 500, i, -20);
            // Covers indexes 0, 3, ..., 18, that is ids 1, 4, ..., 19, seven markers in all. For
            // example, mission 4 (i = 3) gets speed 203 and angle 23. The other markers keep
            // Speed_M and CamAngleY at 0 and HideObject_M at null.
            if (i % 3 == 0)
            {
                start.Speed_M = 200 + i;
                start.CamAngleY = 20 + i;
                start.HideObject_M = new[] { new GameObject("Traffic" + id) };
            }
            this.Markers[i] = start;
        }
    }

    /// <summary>
    /// Finds the position by searching the table. An unknown id gives -1, and the array access
    /// throws.
    /// </summary>
    public StartMission Marker(int id)
    {
        return this.Markers[Utils.MissionGetPosFromId(id)];
    }

    // The names of the mission prefabs in the scene.
    public string[] Prefabs()
    {
        // Only active objects are searched, so hidden objects, their children and the blanks that
        // Resources.Load keeps out of the scene are never listed.
        return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name).Where(n => n.Contains("-prefab")).ToArray();
    }

    // The player drives into the marker of that mission.
    public void Reach(int id)
    {
        // The car is placed first, so it stands at the marker when the trigger fires. A hidden
        // marker, as during its own mission, ignores the trigger.
        this.Player.transform.position = this.Marker(id).transform.position;
        EngineHost.Trigger(this.Marker(id).gameObject, this.Player.GetComponent<Collider>());
    }
}
