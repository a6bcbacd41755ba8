using UnityEngine;

/// <summary>
/// Box 0 shows the mission about to start, box 1 the refuel.
/// </summary>
public class LoadingMissionGui : MonoBehaviour
{
    public bool[] shown = new bool[2];

    public void showLoadingMission(bool show, int box)
    {
        this.shown[box] = show;
    }
}
