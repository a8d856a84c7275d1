using System.Collections.Generic;

namespace Protocol
{
    // One page of the reward popup (PayPopPanelProxy); Type says which fields it shows:
    // 1/2 des ("id|num;..."), 3 mgoods, 4 mdress, 5 rune and 6 essence (des, Num).
    public class GetPayGoods
    {
        public int Type;
        public string des;
        public string Num;
        public List<PsSimpleGoods> mgoods;
        public List<PsDressInfo> mdress;
    }
}
