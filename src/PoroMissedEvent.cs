/// <summary>
/// A poro got past the player uncaught.
/// </summary>
public class PoroMissedEvent : IEvent
{
}
