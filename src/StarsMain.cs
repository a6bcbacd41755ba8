using UnityEngine;

/// <summary>
/// The stars to collect in free roam, its children.
/// </summary>
public class StarsMain : MonoBehaviour
{
    public void ActiveAllStars(bool yes)
    {
        foreach (Transform star in this.transform)
        {
            star.gameObject.SetActive(yes);
        }
    }
}
