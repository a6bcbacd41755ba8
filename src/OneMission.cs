/// <summary>
/// One mission's data, as InitMissions sets it. The star signs compare the mission's result with
/// star3 and star2.
/// </summary>
public class OneMission
{
    public int Id;
    public int Type;
    public bool HasSB = false;
    public int TypeSB = 0;

    public int star3 = 0;
    public int star2;
    public string starsigne3 = "<=";
    public string starsigne2 = "<=";
    public string starmsg;
    public string starunite;

    public string line1;
    public string line2;
    public string introCam1;
    public string introCam2;
    public string introCam3;

    public int opt1;
    public int opt2;
    public int opt3;

    public bool isGyrophare;
}
