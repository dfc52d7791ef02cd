/// <summary>
/// A poro of a special type was caught.
/// </summary>
public class SpecialPoroCaughtEvent : IEvent
{
	public Enums.SpecialPoroType type;

	public SpecialPoroCaughtEvent(Enums.SpecialPoroType l_type)
	{
		type = l_type;
	}
}
