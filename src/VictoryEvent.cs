/// <summary>
/// The story was completed: the game was beaten with the current champion.
/// </summary>
public class VictoryEvent : IEvent
{
}
