/*
 * Holds the camera's height and default angle, which SetAngle overwrites.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public float currentHeight;
    public float AngleDefault;

    public void SetAngle(float angle)
    {
        this.AngleDefault = angle;
    }
}
