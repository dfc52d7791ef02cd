/// <summary>
/// A new game started.
/// </summary>
public class GameStartedEvent : IEvent
{
}
