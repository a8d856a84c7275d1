// Stand-in for the TalkingData game analytics SDK: TDGAAccount, the player account the reports are made for. Nothing is sent.
public class TDGAAccount
{
    private static TDGAAccount mCurrent;

    public string AccountId { get; private set; }

    public static TDGAAccount Current
    {
        get { return mCurrent; }
    }

    public static TDGAAccount SetAccount(string accountId)
    {
        mCurrent = new TDGAAccount();
        mCurrent.AccountId = accountId;
        return mCurrent;
    }
}
