// A clicked rune slot (Action_ClickRunePre). A struct: RunePresProxy fills a field of it without creating one.
public struct RunePre
{
    /// <summary>
    /// As a struct, each assignment copies all fields, so editing a copy changes nothing else.
    /// </summary>
    public string id;
    public int type;
    public int loacl;
    public string name;
    public string dressid;
    public int Lv;
}
