using UnityEngine;

/// <summary>
/// A mission marker, a child of ManageMission's object. Driving into it starts its mission.
/// </summary>
public class StartMission : MonoBehaviour
{
    public int ID;
    public int nbMission;
    public Transform SpawnStart;
    public Transform ReSpawn;
    public GameObject[] HideObject_M;
    public float Speed_M;
    public float CamAngleY;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player")
        {
            this.transform.parent.GetComponent<ManageMission>().PreLaunchMission(this);
        }
    }
}
