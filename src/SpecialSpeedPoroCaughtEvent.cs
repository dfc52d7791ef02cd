/// <summary>
/// A poro of a special speed was caught.
/// </summary>
public class SpecialSpeedPoroCaughtEvent : IEvent
{
	public Enums.PoroSpeed speed;

	public SpecialSpeedPoroCaughtEvent(Enums.PoroSpeed l_speed)
	{
		speed = l_speed;
	}
}
