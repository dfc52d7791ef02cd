/// <summary>
/// A champion or skin, or an upgrade, was bought. The other field keeps what is never bought: Blitz,
/// the default champion, or no upgrade.
/// </summary>
public class ItemPurchasedEvent : IEvent
{
	public Enums.PlayableChampions champion = Enums.PlayableChampions.Blitz;
	public Enums.UpgradeNames upgrade = Enums.UpgradeNames.None;

	public ItemPurchasedEvent(Enums.PlayableChampions l_champion)
	{
		champion = l_champion;
	}

	public ItemPurchasedEvent(Enums.UpgradeNames l_upgrade)
	{
		upgrade = l_upgrade;
	}
}
