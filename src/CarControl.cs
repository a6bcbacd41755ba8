using UnityEngine;

public class CarControl : MonoBehaviour
{
    // The car's normal top speed, in km/h.
    public float maxSpeed = 150;
}
