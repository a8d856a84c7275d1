/*
 * Gives the partial BcEnterBattleRoom its message id, 1130.
 */
namespace Protocol {
  public partial class BcEnterBattleRoom {
    public const int MessageID = 1130;
  }
}
