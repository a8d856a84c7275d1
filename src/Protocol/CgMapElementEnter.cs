/*
 * Declares the message number 1203 for CgMapElementEnter as a compile-time constant.
 */
namespace Protocol {
  public partial class CgMapElementEnter {
    public const int ID = 1203;
  }
}
