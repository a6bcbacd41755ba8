// Stand-in for the ad service the game calls (IAS_Manager): it shows no ads.
public class IAS_Manager
{
    public static readonly IAS_Manager Instance = new IAS_Manager();

    public void ResetMainBanners(int banner)
    {
    }
}
