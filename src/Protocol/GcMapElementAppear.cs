/*
 * Declares the message number 1201 for GcMapElementAppear as a constant.
 */
namespace Protocol {
  public partial class GcMapElementAppear {
    public const int ID = 1201;
  }
}
