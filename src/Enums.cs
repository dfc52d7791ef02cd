/// <summary>
/// The game's enums, nested in one holder.
/// </summary>
public class Enums
{
	/// <summary>
	/// One member per achievement class: the class name less "Achievement".
	/// </summary>
	public enum AchievementType
	{
		None,
		BumpRows,
		BumpRowsNoStun,
		BumpSameFatPoro,
		BumpSamePowerup,
		CatchFlungPoroInAir,
		CatchGhostPoroInGhostForm,
		CatchGlitteringPoros,
		CatchMultiplePorosSameGrab,
		CatchPoros,
		CollectGold,
		PurchaseAllUpgradeAndSkins,
		CompleteStoryModeAsCharacter,
		CatchPorosOneGameNoStun,
		CatchSpecificPorosNoBarrier,
		CatchSpecificPorosNoFire,
		CatchSpecificPorosNoPoison,
		CatchSpecificPoros,
		DefeatBossWithoutGettingHit,
		DefeatBossWithNoUpgrades,
		DefeatBossesOneGame,
		DefeatBossInTime,
		DefeatBossWithSkin,
		CatchPorosOneGame,
		CatchPorosInfiniteMode,
		TeleportPoros,
		SaveAngelPoro,
		CollectMaxHearts,
		PunchMinions,
		DanceWithBraum,
		CatchMustachePoro,
		CatchPorosNoMiss,
		CollectAllPirateGold,
		FillScreenWithGhosts,
		PunchMultipleMinionsAtOnce
	}

	/// <summary>
	/// The levels in play order; analytics report (int)area + 1 as the level number.
	/// </summary>
	public enum BackgroundAreas
	{
		SummonersRift,
		Shurima
	}

	public enum BasePlayableChampions
	{
		Blitz,
		Thresh,
		Nautilus,
		Urf
	}

	/// <summary>
	/// The champions and skins the player can pick; Blitz, the default, comes first.
	/// </summary>
	public enum PlayableChampions
	{
		Blitz,
		PiltoverBlitz,
		RustyBlitz,
		ArcadeBlitz,
		Thresh,
		Nautilus,
		Urf
	}

	public enum BossType
	{
		None,
		Singed,
		Jinx,
		Lulu,
		Lissandra,
		Veigar,
		Gangplank,
		Twitch,
		VelKoz,
		Annie,
		Katarina,
		BaronNashor
	}

	/// <summary>
	/// The lower-case name builds the notification's language key, e.g. "notification achievement".
	/// </summary>
	public enum NotificationType
	{
		Achievement,
		Champion,
		Infinite
	}

	/// <summary>
	/// After None, in the order of PopupCollection.getAllPopups, so (int)type - 1 indexes that array.
	/// </summary>
	public enum PopupType
	{
		None,
		Pause,
		GameOver,
		Options,
		Victory,
		UpgradeSelection,
		OutroComic,
		ResumeCountdown,
		SetupSelectChampion,
		SetupSelectItem,
		DebugPanel
	}

	/// <summary>
	/// After None, in the order of PopupCollection.getAllSecondaryPopups, so (int)type - 1 indexes
	/// that array. "Achievments" is spelt as its users spell it.
	/// </summary>
	public enum SecondaryPopupType
	{
		None,
		LoseProgressWarning,
		ConfirmDialogue,
		ConfirmMessage,
		AchievmentsScreen,
		LeaderboardsScreen,
		ResultsScreenCallout,
		SelectLanguage,
		LegalPanel
	}

	public enum PoroSpeed
	{
		Mage
	}

	public enum SpecialPoroType
	{
		None,
		Fire,
		Poison,
		Armor,
		Fat
	}

	/// <summary>
	/// SoftPauseScript calls the update handlers in this order each frame.
	/// </summary>
	public enum UpdateType
	{
		InitialSoftUpdate,
		EarlySoftUpdate,
		SoftUpdate,
		SoftPause
	}

	public enum UpgradeNames
	{
		None,
		GuardianAngel
	}
}
