using UnityEngine;

/// <summary>
/// The car's police light.
/// </summary>
public class GyroManage : MonoBehaviour
{
    public bool forceGyro;

    public void SetForceGyro(bool force)
    {
        this.forceGyro = force;
    }
}
