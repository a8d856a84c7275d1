// What the lucky box is opened with.
public enum BtnType
{
    Key,
    Money,
    Diamond,
}
