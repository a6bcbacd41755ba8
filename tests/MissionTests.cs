/*
 * Drives the example scene through the mission flow and checks what the game leaves behind:
 * reaching a marker, the loading delay, launch, abort, win, loss, refuel and the debug launch.
 * Each test starts from a new Scene, whose constructor clears the stub's objects, saved settings
 * and pending Invokes, though Config's statics are not cleared there. The tests act through
 * Scene.Reach, Game.Click, which sends a message to the Missions object, and EngineHost.Wait,
 * which lets frames and Invokes run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
    /// <summary>
    /// True only when every star child is active, and false as soon as any one is hidden.
    /// </summary>
    static bool StarsShown(Scene scene)
    {
        return scene.Stars.transform.Cast<Transform>().All(star => star.gameObject.activeSelf);
    }

    [Fact]
    public void TheMissionTableHoldsTwentyMissionsInIdOrderAndIsRebuiltInPlace()
    {
        // The rebuild must refill the same List instance, so code holding the list sees the new
        // contents.
        List<OneMission> table = Config.AllMissions;
        Assert.Equal(Enumerable.Range(1, 20), table.Select(m => m.Id));
        InitMissions.setAllMissions();
        Assert.Same(table, Config.AllMissions);
        Assert.Equal(20, table.Count);
    }

    [Fact]
    public void MissionsAreFoundByTheirId()
    {
        // Reversing in place moves id 1 to index 19, which the search must find. The finally block
        // restores id order for later tests through that in-place rebuild.
        Config.AllMissions.Reverse();
        try
        {
            Assert.Equal(19, Utils.MissionGetPosFromId(1));
            Assert.Equal(-1, Utils.MissionGetPosFromId(99));
        }
        finally
        {
            InitMissions.setAllMissions();
        }
    }

    [Fact]
    public void WakingReadsTheSavedStarsHidesTheAdvertAndSpawnsAtTheNearestMarker()
    {
        // The value saved under mission_3 lands at tabStar[2], the index of id 3. The start at
        // (1240, 0, 0) is about 241 units from mission 3's respawn and about 261 from mission 4's.
        Scene scene = Game.Wake(s => PlayerPrefs.SetInt("mission_3", 2));
        Assert.Equal(new[] { 0, 0, 2 }, scene.Mission.tabStar.Take(3));
        Assert.Equal(20, scene.Mission.tabStar.Length);
        Assert.False(scene.Advert.activeSelf);
        Assert.Equal(scene.Marker(3).ReSpawn.position, scene.Player.transform.position);
        Assert.Equal(32, Camera.main.GetComponent<CameraMove>().currentHeight);

        // With spawning off, the car stays where the Scene put it.
        scene = Game.Wake(s => s.Mission.DontSpawnMission = true);
        Assert.Equal(new Vector3(1240, 0, 0), scene.Player.transform.position);
    }

    [Fact]
    public void DrivingIntoAMarkerLoadsItsMission()
    {
        // Setting nbMission to 7 shows that Config.nbMission comes from the marker, not from its
        // id 5.
        Scene scene = Game.Wake(s => s.Marker(5).nbMission = 7);
        Write write = scene.Message;
        // Preset so the check below shows the message being cleared.
        write.ecrireLimit(true, "old");
        scene.Reach(5);
        Assert.False(scene.AllControls.activeSelf);
        Assert.False(Config.showGUI);
        Assert.Equal(Config.STEP_LOADING_MISSION, Config.Step);
        Assert.Equal(1, Config.MissionStep);
        Assert.True(scene.Missions.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(5, Config.currentMISSION.Id);
        Assert.Equal(7, Config.nbMission);
        Assert.False(scene.Loading.shown[0]);

        // 1.5 s is exactly 96 frames of 1/64 s; the box must appear within them.
        EngineHost.Wait(1.5f);
        Assert.True(scene.Loading.shown[0]);
        Assert.Equal("", write.text);
    }

    [Fact]
    public void LaunchingSetsTheMissionUp()
    {
        Scene scene = Game.Wake();
        StartMission marker = scene.Marker(1);
        // Captures the console output during the launch, which must mention Mission 1.
        string printed = Game.Printed(() => scene.Launch(1));
        Assert.Contains("Mission 1", printed);
        Assert.Equal(marker.SpawnStart.position, scene.Player.transform.position);
        Assert.False(scene.Loading.shown[0]);
        Assert.False(marker.gameObject.activeSelf);
        Assert.False(StarsShown(scene));
        Assert.Equal(Config.STEP_NORMAL, Config.Step);
        Assert.Equal(2, Config.MissionStep);
        Assert.True(scene.AllControls.activeSelf);
        Assert.True(Config.showGUI);
        Assert.Equal(new[] { "M1-prefab" }, scene.Prefabs());
        // Mission 1 sits at index 0, so Scene gave it speed 200 and angle 20.
        Assert.Equal(marker.Speed_M, scene.Player.GetComponent<CarControl>().maxSpeed);
        Assert.Equal(marker.CamAngleY, scene.Camera.AngleDefault);
        Assert.False(marker.HideObject_M[0].activeSelf);
        Assert.False(scene.Map.isActive);
        Assert.True(scene.Player.GetComponent<GyroManage>().forceGyro);
    }

    [Fact]
    public void AMissionWithoutSpeedOrPoliceLightKeepsTheCarsOwn()
    {
        Scene scene = Game.Wake();
        // Mission 2 has Speed_M 0 and no hidden objects.
        scene.Launch(2);
        Assert.Equal(150, scene.Player.GetComponent<CarControl>().maxSpeed);
        Assert.False(scene.Player.GetComponent<GyroManage>().forceGyro);
    }

    [Fact]
    public void AbortingWhileLoadingReturnsTheCarToWhereItWas()
    {
        Scene scene = Game.Wake();
        scene.Reach(3);
        EngineHost.Wait(1.5f);
        // Moving the car after loading shows that the abort uses the spot where Reach put it, not
        // the car's current position.
        scene.Player.transform.position = new Vector3(7, 7, 7);
        scene.Click("onClickAbortMission");
        Assert.Equal(scene.Marker(3).transform.position, scene.Player.transform.position);
        Assert.False(scene.Loading.shown[0]);
        Assert.Equal(0, Config.MissionStep);
    }

    [Fact]
    public void AbortingARunningMissionRespawnsAtItAndUndoesIt()
    {
        Scene scene = Game.Wake();
        CameraMove cam = scene.Camera;
        // Set before the launch, so the abort must restore 5, not 0.
        cam.AngleDefault = 5;
        scene.Launch(1);
        // Even next to mission 10's respawn, the abort uses the running mission's respawn.
        scene.Player.transform.position = scene.Marker(10).ReSpawn.position;
        scene.Click("onClickAbortMission");
        Assert.Equal(scene.Marker(1).ReSpawn.position, scene.Player.transform.position);
        Assert.Empty(scene.Prefabs());
        Assert.Equal(150, scene.Player.GetComponent<CarControl>().maxSpeed);
        Assert.Equal(5, cam.AngleDefault);
        Assert.True(scene.Marker(1).HideObject_M[0].activeSelf);
        Assert.True(scene.Map.isActive);
        Assert.True(scene.Marker(1).gameObject.activeSelf);
    }

    [Fact]
    public void AbortingInFreeRoamGoesToTheNearestRespawnWithinTenThousandUnits()
    {
        Scene scene = Game.Wake();
        // Mission 8's respawn (3500, 7, -20) is about 102 units away, while mission 9's at x 4000
        // is about 400.
        scene.Player.transform.position = new Vector3(3600, 0, 0);
        scene.Click("onClickAbortMission");
        Assert.Equal(scene.Marker(8).ReSpawn.position, scene.Player.transform.position);
        Assert.Equal(37, scene.Camera.currentHeight);

        // The closest respawn, mission 20's at x 9500, is 40500 away, so mission 1's is used
        // instead.
        scene.Player.transform.position = new Vector3(50000, 0, 0);
        scene.Click("onClickAbortMission");
        Assert.Equal(scene.Marker(1).ReSpawn.position, scene.Player.transform.position);
    }

    [Fact]
    public void WinningEndsOrRetriesTheMission()
    {
        Scene scene = Game.Wake();
        WinGui win = scene.Win;
        scene.Launch(1);
        scene.Click("WinMission");
        Assert.True(win.shown);
        Assert.Equal(Config.STEP_MISSION_WIN, Config.Step);
        Assert.Equal(3, Config.MissionStep);
        Assert.False(scene.AllControls.activeSelf);

        // Saved after the win and read back when the mission ends.
        PlayerPrefs.SetInt("mission_1", 3);
        scene.Click("onClickWinEndMission");
        Assert.False(win.shown);
        Assert.Empty(scene.Prefabs());
        Assert.Equal(Config.STEP_NORMAL, Config.Step);
        Assert.Equal(0, Config.MissionStep);
        Assert.True(scene.Marker(1).gameObject.activeSelf);
        Assert.True(StarsShown(scene));
        Assert.Equal(3, scene.Mission.tabStar[0]);

        scene.Launch(1);
        scene.Click("WinMission");
        // Retry shows the loading box at once, with no wait.
        scene.Click("onClickRetryMission");
        Assert.False(win.shown);
        Assert.Empty(scene.Prefabs());
        Assert.True(scene.Loading.shown[0]);
        Assert.Equal(Config.STEP_LOADING_MISSION, Config.Step);
        Assert.Equal(1, Config.MissionStep);
    }

    [Fact]
    public void LosingRetriesOrAbortsTheMission()
    {
        Scene scene = Game.Wake();
        LostGui lost = scene.Lost;
        scene.Launch(4);
        scene.Click("LostMission");
        Assert.True(lost.shown);
        Assert.Equal(Config.STEP_MISSION_LOST, Config.Step);
        Assert.False(scene.AllControls.activeSelf);

        scene.Click("onClickLostEndRetry");
        Assert.False(lost.shown);
        Assert.Empty(scene.Prefabs());
        Assert.True(scene.Loading.shown[0]);
        Assert.Equal(1, Config.MissionStep);

        // Launches from the box that the retry showed, without driving back to the marker.
        scene.Click("onClickLaunchMission");
        scene.Click("LostMission");
        scene.Click("onClickLostEndAbort");
        Assert.False(lost.shown);
        Assert.Empty(scene.Prefabs());
        // Mission 4's respawn is (1500, 3, -20).
        Assert.Equal(scene.Marker(4).ReSpawn.position, scene.Player.transform.position);
        Assert.Equal(0, Config.MissionStep);
    }

    [Fact]
    public void RefuellingShowsTheMessageThenTheRefuelBox()
    {
        Scene scene = Game.Wake();
        Write write = scene.Message;
        scene.Click("LoadingRefuel");
        Assert.Equal("Need gas !", write.text);
        Assert.False(scene.AllControls.activeSelf);
        Assert.Equal(Config.STEP_LOADING_FUEL, Config.Step);

        // After 1.8 s, the message must be gone and box 1, the refuel box, shown.
        EngineHost.Wait(1.8f);
        Assert.Equal("", write.text);
        Assert.True(scene.Loading.shown[1]);

        scene.Click("onClickLoadingRefuelEnd");
        Assert.False(scene.Loading.shown[1]);
        Assert.Equal(Config.STEP_NORMAL, Config.Step);
        Assert.True(scene.AllControls.activeSelf);
    }

    [Fact]
    public void ADebugLaunchWakesIntoTheMissionAndWinsOrLosesFiveSecondsLater()
    {
        // Set before Wake, so Awake and Start see the debug launch of mission 4.
        Scene scene = Game.Wake(s =>
        {
            s.Mission.DirectLaunch = true;
            s.Mission.TestMission = s.Marker(4);
            s.Mission.DirectWin = true;
        });
        Assert.Equal(2, Config.MissionStep);
        Assert.Equal(scene.Marker(4).SpawnStart.position, scene.Player.transform.position);
        Assert.False(scene.Loading.shown[0]);
        Assert.Empty(scene.Prefabs());
        // 4.9 s runs 314 frames, so the clock stands at 4.90625. The next wait takes it to
        // 5.015625, and the result must come in between.
        EngineHost.Wait(4.9f);
        Assert.False(scene.Win.shown);
        EngineHost.Wait(0.1f);
        Assert.True(scene.Win.shown);
        scene.Click("onClickWinEndMission");
        // Mission 4's speed 203 and angle 23 must be undone to the car's 150 and the angle 0 it
        // had at wake.
        Assert.Equal(150, scene.Player.GetComponent<CarControl>().maxSpeed);
        Assert.Equal(0, scene.Camera.AngleDefault);

        scene = Game.Wake(s =>
        {
            s.Mission.DirectLaunch = true;
            s.Mission.TestMission = s.Marker(4);
            s.Mission.DirectLost = true;
        });
        // Exactly 320 frames, so the clock reaches 5.0, and anything due at 5 s runs because the
        // stub runs Invokes whose due time is at or below the clock.
        EngineHost.Wait(5);
        Assert.True(scene.Lost.shown);
    }
}
