using System.Collections.Generic;

/// <summary>
/// The game's shared state. The mission table is filled when Config is first used.
/// </summary>
public static class Config
{
    public const int STEP_NORMAL = 0;
    public const int STEP_LOADING_MISSION = 1;
    public const int STEP_MISSION_WIN = 2;
    public const int STEP_MISSION_LOST = 3;
    public const int STEP_LOADING_FUEL = 4;

    public static List<OneMission> AllMissions;
    public static OneMission currentMISSION;
    public static int nbMission;

    public static int Step = STEP_NORMAL;
    public static int MissionStep;
    public static bool showGUI = true;

    public static float refreshObjectQualityTime;
    public static bool refreshObjectQuality;

    // -1, 0 or 1: low, middle or high.
    public static int Quality;
    public static bool DEBUG;
    public static float ObjectDistance;

    static Config()
    {
        InitMissions.setAllMissions();
    }
}
