/// <summary>
/// A level of the given area started.
/// </summary>
public class LevelStartedEvent : IEvent
{
	public Enums.BackgroundAreas area;

	public LevelStartedEvent(Enums.BackgroundAreas l_area)
	{
		area = l_area;
	}
}
