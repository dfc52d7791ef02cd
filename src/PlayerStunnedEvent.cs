/// <summary>
/// The player was stunned.
/// </summary>
public class PlayerStunnedEvent : IEvent
{
}
