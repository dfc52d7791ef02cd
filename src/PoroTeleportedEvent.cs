/// <summary>
/// A poro was teleported.
/// </summary>
public class PoroTeleportedEvent : IEvent
{
}
