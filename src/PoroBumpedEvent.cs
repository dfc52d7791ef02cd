using System.Collections.Generic;

/// <summary>
/// Poros were bumped together: their special type and their IDs.
/// </summary>
public class PoroBumpedEvent : IEvent
{
	public Enums.SpecialPoroType type;
	public List<int> IDs;

	public PoroBumpedEvent(Enums.SpecialPoroType l_type, List<int> l_IDs)
	{
		type = l_type;
		IDs = l_IDs;
	}
}
