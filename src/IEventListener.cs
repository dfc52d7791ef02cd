/// <summary>
/// An object that registers handlers with EventManager.
/// </summary>
public interface IEventListener
{
	bool HandleEvent(IEvent evt);
}
