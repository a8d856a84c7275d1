/*
 * Declares the message number 1134 for CgRoomStart as a constant.
 */
namespace Protocol {
  public partial class CgRoomStart {
    public const int ID = 1134;
  }
}
