// Marks a fight scene manager; nothing is called through it.
public interface ISceneManger
{
}
