/// <summary>
/// More than one poro was caught with the same grab.
/// </summary>
public class MultiplePorosCaughtEvent : IEvent
{
}
