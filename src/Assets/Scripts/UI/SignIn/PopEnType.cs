// GetPayGoods.Type; PayPopPanelProxy shows type 3 as a list of PsSimpleGoods (mgoods).
public enum PopEnType
{
    Reward = 3,
}
