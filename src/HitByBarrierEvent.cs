/// <summary>
/// The player ran into a barrier.
/// </summary>
public class HitByBarrierEvent : IEvent
{
}
