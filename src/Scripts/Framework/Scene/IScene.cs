// Marks a scene class (BaseScene); nothing is called through it.
public interface IScene
{
}
