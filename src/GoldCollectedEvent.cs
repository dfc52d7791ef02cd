/// <summary>
/// Gold was picked up; CurrencyManager holds the amounts.
/// </summary>
public class GoldCollectedEvent : IEvent
{
}
