/// <summary>
/// One punch hit num minions.
/// </summary>
public class MinionsPunchedEvent : IEvent
{
	public int num;

	public MinionsPunchedEvent(int l_num)
	{
		num = l_num;
	}
}
