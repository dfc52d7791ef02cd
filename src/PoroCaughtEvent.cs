/// <summary>
/// A poro was caught.
/// </summary>
public class PoroCaughtEvent : IEvent
{
	public bool wasGlittering;

	public PoroCaughtEvent(bool l_wasGlittering)
	{
		wasGlittering = l_wasGlittering;
	}
}
