using Protocol;

// The player's own place in one rank list. A struct: RankPanelProxy sets default(MySlefRank) and then its fields.
public struct MySlefRank
{
    public PsRoleRankInfo selfInfo;
    public int rank;
}
