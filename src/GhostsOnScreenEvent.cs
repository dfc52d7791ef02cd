/// <summary>
/// The number of ghost poros on screen changed to num.
/// </summary>
public class GhostsOnScreenEvent : IEvent
{
	public int num;

	public GhostsOnScreenEvent(int l_num)
	{
		num = l_num;
	}
}
