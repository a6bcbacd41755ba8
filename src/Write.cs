using UnityEngine;

/// <summary>
/// The on-screen message; an empty text is no message.
/// </summary>
public class Write : MonoBehaviour
{
    public string text = "";

    public void Clear()
    {
        this.text = "";
    }

    public void ecrireLimit(bool show, string message)
    {
        this.text = show ? message : "";
    }
}
