// Value of PsDressInfo.dressing for a dress being worn (an int field, also compared with 1).
namespace Protocol
{
    public static class IsChecked
    {
        public const int Checked = 1;
    }
}
