/// <summary>
/// A flung poro was caught in the air.
/// </summary>
public class CaughtFlungPoroInAirEvent : IEvent
{
}
