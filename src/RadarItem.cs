// A radar icon and the snake it points at.
public class RadarItem
{
    public UISprite mIcon;
    /// <summary>
    /// mSnake is read every frame for its position and active flag.
    /// </summary>
    public SnakeBase mSnake;
}
