// Joystick side locked while the guide snake touches an obstacle.
public enum ForbiddenJoystick
{
    /// <summary>
    /// None leaves both joystick sides free.
    /// </summary>
    None,
    Left,
    Right,
}
