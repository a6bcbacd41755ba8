/*
 * Records whether the lost box is shown; showLost sets it.
 */
using UnityEngine;

public class LostGui : MonoBehaviour
{
    public bool shown;

    public void showLost(bool show)
    {
        this.shown = show;
    }
}
