/// <summary>
/// Pairs an arbitrary payload object with an integer id.
/// </summary>
public class UnLoadIMessage
{
	public object data;
	public int id;

	public UnLoadIMessage (object m, int i)
	{
		data = m;
		id = i;
	}
}
