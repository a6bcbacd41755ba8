using UnityEngine;

public class MapGui : MonoBehaviour
{
    // Whether the map button works.
    public bool isActive = true;
}
