using System;
using UnityEngine;

public static class Utils
{
    /// <summary>
    /// The index in Config.AllMissions of the mission with that Id, or -1.
    /// </summary>
    public static int MissionGetPosFromId(int id)
    {
        for (int i = 0; i < Config.AllMissions.Count; i++)
        {
            if (Config.AllMissions[i].Id == id) return i;
        }
        return -1;
    }

    /// <summary>
    /// The distance between two points, in units.
    /// </summary>
    public static float DistanceFast(Vector3 a, Vector3 b)
    {
        float x = a.x - b.x;
        float y = a.y - b.y;
        float z = a.z - b.z;
        return (float)Math.Sqrt(x * x + y * y + z * z);
    }

    /// <summary>
    /// The low (x), middle (y) or high (z) value for Config.Quality -1, 0 or 1.
    /// </summary>
    public static float QualityToV3(Vector3 v)
    {
        if (Config.Quality == -1) return v.x;
        if (Config.Quality == 0) return v.y;
        return v.z;
    }
}
