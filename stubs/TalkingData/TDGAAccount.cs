// Stand-in for the TalkingData game analytics SDK: TDGAAccount, the player account the reports are made for. Nothing is sent.
public class TDGAAccount
{
    private string mAccountId;

    public static TDGAAccount SetAccount(string accountId)
    {
        TDGAAccount account = new TDGAAccount();
        account.mAccountId = accountId;
        return account;
    }
}
