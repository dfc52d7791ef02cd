/// <summary>
/// A mustache poro was caught.
/// </summary>
public class MustachePoroCaughtEvent : IEvent
{
}
