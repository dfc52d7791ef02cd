/// <summary>
/// A boss was defeated: which, how many seconds the fight took, the skin played and whether upgrades
/// were equipped.
/// </summary>
public class BossDefeatedEvent : IEvent
{
	public Enums.BossType boss;
	public float seconds;
	public Enums.PlayableChampions skin;
	public bool upgradesEquipped;

	public BossDefeatedEvent(Enums.BossType l_boss, float l_seconds, Enums.PlayableChampions l_skin, bool l_upgradesEquipped)
	{
		boss = l_boss;
		seconds = l_seconds;
		skin = l_skin;
		upgradesEquipped = l_upgradesEquipped;
	}
}
