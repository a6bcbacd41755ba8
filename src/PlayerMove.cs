using UnityEngine;

/// <summary>
/// The car's driving input.
/// </summary>
public class PlayerMove : MonoBehaviour
{
    public float throttle;
    public float steer;

    /// <summary>
    /// Puts the driving input back to rest. won is true only when a mission is won.
    /// </summary>
    public void Reset(bool won)
    {
        this.throttle = 0;
        this.steer = 0;
    }
}
