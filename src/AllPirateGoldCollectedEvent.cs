/// <summary>
/// Every piece of a pirate gold drop was collected.
/// </summary>
public class AllPirateGoldCollectedEvent : IEvent
{
}
