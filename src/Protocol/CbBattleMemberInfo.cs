/*
 * Gives the partial CbBattleMemberInfo its message id, 1138.
 */
namespace Protocol {
  public partial class CbBattleMemberInfo {
    public const int MessageID = 1138;
  }
}
