/// <summary>
/// The player was hit by an attack of the given boss.
/// </summary>
public class HitByBossAttackEvent : IEvent
{
	public Enums.BossType boss;

	public HitByBossAttackEvent(Enums.BossType l_boss)
	{
		boss = l_boss;
	}
}
