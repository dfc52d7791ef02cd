/// <summary>
/// A ghost poro was caught in its ghost form.
/// </summary>
public class GhostPoroCaughtInGhostFormEvent : IEvent
{
}
