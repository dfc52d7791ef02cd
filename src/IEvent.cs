/// <summary>
/// A happening sent through EventManager; it is delivered under its class name.
/// </summary>
public interface IEvent
{
}
