// Stand-in for the game's platform SDK: one order the billing service was asked to take (see GameInvoke.pay). Unpaid.
namespace com.tencent.ace.drabetra.snake
{
    public class PayOrder
    {
        public readonly string ProductId;
        public readonly string ProductName;
        public readonly int Price;
        public readonly string RoleId;

        internal PayOrder(string[] fields)
        {
            ProductId = fields[0];
            ProductName = fields[1];
            Price = int.Parse(fields[3]);
            RoleId = fields[7];
        }
    }
}
