// Kind of a minimap marker.
public enum MiniItemType
{
    None,
    Snake,
    Box,
    CrystalBlue,
    CrystalRed,
    TowerBlue,
    TowerRed,
}
