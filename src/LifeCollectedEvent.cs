/// <summary>
/// The player collected a life.
/// </summary>
public class LifeCollectedEvent : IEvent
{
}
