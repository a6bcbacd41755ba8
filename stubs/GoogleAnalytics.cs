// Stand-in for the analytics service the game calls (GoogleAnalytics): it prints the screen name.
public class GoogleAnalytics
{
    public static readonly GoogleAnalytics Instance = new GoogleAnalytics();

    public void LogScreen(string screen)
    {
        UnityEngine.Debug.Log("analytics screen: " + screen);
    }
}
