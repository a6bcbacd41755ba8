/*
 * Records whether the win box is shown; showWin sets it.
 */
using UnityEngine;

public class WinGui : MonoBehaviour
{
    public bool shown;

    public void showWin(bool show)
    {
        this.shown = show;
    }
}
