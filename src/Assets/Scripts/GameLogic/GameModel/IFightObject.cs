// Marks a fight object (SnakeBase); nothing is called through it.
public interface IFightObject
{
}
