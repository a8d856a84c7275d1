using Protocol;

// An opened box and what it gave, handed to the open-box screen.
public class OpenBoxInfo
{
    public string boxid;
    public GcBoxOpenReward reward;
}
