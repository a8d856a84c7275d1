// Goods table "type" values for the bag; 5 is a box (compared with literal 5 elsewhere).
public enum TongYongBagType
{
    Box = 5,
}
