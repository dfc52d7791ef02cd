/// <summary>
/// The player was hit by the effect of a special poro (burned by fire, poisoned...).
/// </summary>
public class HitByPoroEffectEvent : IEvent
{
	public Enums.SpecialPoroType type;

	public HitByPoroEffectEvent(Enums.SpecialPoroType l_type)
	{
		type = l_type;
	}
}
