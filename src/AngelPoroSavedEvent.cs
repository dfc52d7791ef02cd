/// <summary>
/// An angel poro was saved.
/// </summary>
public class AngelPoroSavedEvent : IEvent
{
}
