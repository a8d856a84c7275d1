// Marks a view data class (it registers its message handlers); nothing is called through it.
public interface IUIData
{
}
