// Side of a map collider (MapColliderLine.type, read as a number from the collider tables);
// same values as MapColliderClient.LineType.
public enum LineType
{
    AB,
    BC,
    CD,
    DA,
    None,
}
