// Marks a name plate over a fight object, kept by NamePanelProxy; nothing is called through it.
public interface FightSceneNameViewBase
{
}
