/// <summary>
/// The player danced with Braum.
/// </summary>
public class DancedWithBraumEvent : IEvent
{
}
