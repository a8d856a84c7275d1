// Layer of a view: UIManager sets its panel depth by it.
public enum ViewType
{
    Normal,
    Popup,
    Guide,
}
