/*
 * Keeps the game's achievement list as static state shared by all callers. LoadAchievements builds
 * it from the fixed default set, saves it, and initializes the incomplete entries; the other
 * members index the list directly, so it must run first and again after ResetAchievements.
 * MarkAchievementCompleted raises the newAchievementThisGame flag, which sortedAchievements uses
 * to list newly completed entries first, and lowering the flag clears each entry's per-game flags.
 * ReportProgressToSocialGaming sends progress gains made this game to SocialGamingManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementsManager : MonoBehaviour
{
	public static List<BPRAchievement> achievements;
	private static bool _newAchievementThisGame = false;

	/// <summary>
	/// Builds a new list on each read: secret achievements appear only once completed, and the
	/// result is empty rather than null when nothing is loaded.
	/// </summary>
	public static List<BPRAchievement> availableAchievements
	{
		get
		{
			List<BPRAchievement> availableAchievements = new List<BPRAchievement>();
			if (achievements != null)
			{
				for (int i = 0; i < achievements.Count; i++)
				{
					if (!achievements[i].isSecret || achievements[i].completed)
					{
						availableAchievements.Add(achievements[i]);
					}
				}
			}
			return availableAchievements;
		}
	}

	/// <summary>
	/// Creates fresh instances on every read; the order here becomes the order of the achievements
	/// list, and so the order shown whenever no new achievement is flagged.
	/// </summary>
	private static List<BPRAchievement> defaultAchievements
	{
		get
		{
			List<BPRAchievement> defaultAchievements = new List<BPRAchievement>();
			defaultAchievements.Add(new CatchPorosAchievement(10000, "as long as it takes", false));
			defaultAchievements.Add(new CollectGoldAchievement(100000, "six figures", false));
			defaultAchievements.Add(new CollectGoldAchievement(1000000, "a cool million", false));
			defaultAchievements.Add(new PurchaseAllUpgradeAndSkinsAchievement("big spender", false));
			defaultAchievements.Add(new CompleteStoryModeAsCharacterAchievement("golden golem", false, Enums.BasePlayableChampions.Blitz, 1));
			defaultAchievements.Add(new CompleteStoryModeAsCharacterAchievement("still a death sentence", false, Enums.BasePlayableChampions.Thresh, 1));
			defaultAchievements.Add(new CompleteStoryModeAsCharacterAchievement("from the deep", false, Enums.BasePlayableChampions.Nautilus, 1));
			defaultAchievements.Add(new CatchPorosOneGameNoStunAchievement(150, "relentless", false));
			defaultAchievements.Add(new BumpSamePowerupAchievement(5, "what's the crank button", false));
			defaultAchievements.Add(new CatchSpecificPorosNoBarrierAchievement(Enums.PoroSpeed.Mage, 15, "magecranked", false));
			defaultAchievements.Add(new CatchSpecificPorosNoFireAchievement(Enums.SpecialPoroType.Fire, 15, "fire fighter", false));
			defaultAchievements.Add(new CatchSpecificPorosNoPoisonAchievement(Enums.SpecialPoroType.Poison, 15, "passed gas", false));
			defaultAchievements.Add(new CatchSpecificPorosAchievement(Enums.SpecialPoroType.Armor, 15, "chill", false));
			defaultAchievements.Add(new DefeatBossWithoutGettingHitAchievement(Enums.BossType.Singed, "chased singed cranked anyway", false));
			defaultAchievements.Add(new DefeatBossWithoutGettingHitAchievement(Enums.BossType.Jinx, "jinx'd", false));
			defaultAchievements.Add(new DefeatBossWithoutGettingHitAchievement(Enums.BossType.Lulu, "tastes purple", false));
			defaultAchievements.Add(new DefeatBossWithoutGettingHitAchievement(Enums.BossType.Lissandra, "smooth as ice", false));
			defaultAchievements.Add(new DefeatBossWithoutGettingHitAchievement(Enums.BossType.Veigar, "dark (doesn't) matter", false));
			defaultAchievements.Add(new DefeatBossWithoutGettingHitAchievement(Enums.BossType.Gangplank, "orange peeled", false));
			defaultAchievements.Add(new DefeatBossWithoutGettingHitAchievement(Enums.BossType.Twitch, "he was hiding", false));
			defaultAchievements.Add(new DefeatBossWithoutGettingHitAchievement(Enums.BossType.VelKoz, "eye wide shut", false));
			defaultAchievements.Add(new DefeatBossWithoutGettingHitAchievement(Enums.BossType.Annie, "kids these days", false));
			defaultAchievements.Add(new DefeatBossWithoutGettingHitAchievement(Enums.BossType.Katarina, "femme fatality", false));
			defaultAchievements.Add(new DefeatBossWithNoUpgradesAchievement(Enums.BossType.BaronNashor, "solo'd baron", false));
			defaultAchievements.Add(new DefeatBossesOneGameAchievement(2, "double kill", false));
			defaultAchievements.Add(new DefeatBossesOneGameAchievement(3, "triple kill", false));
			defaultAchievements.Add(new DefeatBossesOneGameAchievement(4, "quadra kill", false));
			defaultAchievements.Add(new DefeatBossesOneGameAchievement(5, "penta kill", false));
			defaultAchievements.Add(new DefeatBossInTimeAchievement(Enums.BossType.Katarina, 30f, "shunpo this", false));
			defaultAchievements.Add(new DefeatBossWithSkinAchievement(Enums.BossType.Jinx, Enums.PlayableChampions.PiltoverBlitz, "vroom vroom", false));
			defaultAchievements.Add(new CatchPorosOneGameAchievement(600, "champion of the poros", false));
			defaultAchievements.Add(new CatchPorosInfiniteModeAchievement(200, "infinity's edge", false));
			defaultAchievements.Add(new BumpRowsAchievement(1500, "your crank will come", false));
			defaultAchievements.Add(new BumpRowsNoStunAchievement(30, "overdrive", false));
			defaultAchievements.Add(new BumpRowsNoStunAchievement(100, "untouchable", false));
			defaultAchievements.Add(new TeleportPorosAchievement(10, "poroport", false));
			defaultAchievements.Add(new SaveAngelPoroAchievement("divine intervention", false));
			defaultAchievements.Add(new CollectMaxHeartsAchievement("cardio", false));
			defaultAchievements.Add(new CatchMultiplePorosWithSameGrabAchievement("two for one", false));
			defaultAchievements.Add(new PunchMinionsAchievement(25, "boom boom", false));
			defaultAchievements.Add(new BumpSameFatPoroAchievement(3, "personal trainer", false));
			defaultAchievements.Add(new CatchGhostPoroInGhostFormAchievement("ghost bustin", false));
			defaultAchievements.Add(new DanceWithBraumAchievement("manly support", false));
			defaultAchievements.Add(new CatchMustachePoroAchievement(25, "where's braum when you need him", false));
			defaultAchievements.Add(new CatchFlungPoroInAirAchievement("trust exercise", false));
			defaultAchievements.Add(new CatchGlitteringPorosAchievement(25, "snax em and snag em", false));
			defaultAchievements.Add(new CatchPorosNoMissAchievement(25, Enums.BackgroundAreas.Shurima, "sniper", false));
			defaultAchievements.Add(new CollectAllPirateGoldAchievement("thar be treasure", false));
			defaultAchievements.Add(new FillScreenWithGhostsAchievement(5, "a ghastly sight", false));
			defaultAchievements.Add(new PunchMultipleMinionsAtOnceAchievement("staggering", false));
			return defaultAchievements;
		}
	}

	/// <summary>
	/// Lowering the flag resets newlyComplete and updatedThisGame on every entry, which throws if
	/// the list is null; raising it leaves the entries untouched.
	/// </summary>
	public static bool newAchievementThisGame
	{
		get
		{
			return _newAchievementThisGame;
		}
		set
		{
			_newAchievementThisGame = value;
			if (!_newAchievementThisGame)
			{
				for (int i = 0; i < achievements.Count; i++)
				{
					achievements[i].newlyComplete = false;
					achievements[i].updatedThisGame = false;
				}
			}
		}
	}

	/// <summary>
	/// With the flag raised, two passes add entries whose newlyComplete is true and then those
	/// where it is false, so each appears once and keeps its relative order, e.g. [A, B(new), C]
	/// becomes [B, A, C]. Otherwise the live list itself is returned, so changes to it by a caller
	/// change achievements.
	/// </summary>
	public static List<BPRAchievement> sortedAchievements
	{
		get
		{
			List<BPRAchievement> achievementsToReturn = new List<BPRAchievement>();
			if (newAchievementThisGame)
			{
				for (int i = 0; i < 2; i++)
				{
					for (int j = 0; j < achievements.Count; j++)
					{
						if (achievements[j].newlyComplete == (i == 0))
						{
							achievementsToReturn.Add(achievements[j]);
						}
					}
				}
			}
			else
			{
				achievementsToReturn = achievements;
			}
			return achievementsToReturn;
		}
	}

	/// <summary>
	/// Replaces any existing list, storing for each default the object returned by
	/// populateAchievement.
	/// </summary>
	public static void LoadAchievements(bool reinitialize = true)
	{
		achievements = new List<BPRAchievement>();
		List<BPRAchievement> defaults = defaultAchievements;
		for (int i = 0; i < defaults.Count; i++)
		{
			BPRAchievement l_defaultAchievement = defaults[i];
			achievements.Add(BPRAchievement.populateAchievement(l_defaultAchievement));
		}
		// The freshly built list is saved before any entry is initialized.
		SaveAchievements();
		for (int j = 0; j < achievements.Count; j++)
		{
			// Only incomplete achievements are initialized and registered with
			// SocialGamingManager; completed ones are skipped for both.
			if (!achievements[j].completed)
			{
				achievements[j].initialize();
				SocialGamingManager.instance.RegisterAchievement(achievements[j].socialGamingID);
			}
		}
	}

	/// <summary>
	/// Each entry writes its own state first, then SaveDataManager.Save runs once for the whole
	/// batch.
	/// </summary>
	public static void SaveAchievements()
	{
		for (int i = 0; i < achievements.Count; i++)
		{
			achievements[i].saveSelf();
		}
		SaveDataManager.instance.Save();
	}

	/// <summary>
	/// After this the list is null, so members that index it throw until LoadAchievements runs
	/// again.
	/// </summary>
	public static void ResetAchievements()
	{
		for (int i = 0; i < achievements.Count; i++)
		{
			achievements[i].cleanup();
		}
		achievements = null;
		SocialGamingManager.instance.ResetAchievements();
	}

	/// <summary>
	/// When inGame is true the entry is flagged as newly complete, a notification is queued, the
	/// entry saves itself, and 100 percent is reported to SocialGamingManager; when false,
	/// completed is set directly with none of those side effects.
	/// </summary>
	public static void MarkAchievementCompleted(BPRAchievement l_achievement, bool inGame = true)
	{
		l_achievement.newlyComplete = inGame;
		// Clearing updatedThisGame keeps ReportProgressToSocialGaming from sending a partial value
		// for this entry.
		l_achievement.updatedThisGame = false;
		// Raising the flag does not touch other entries, so earlier newly completed ones stay
		// flagged until it is lowered.
		newAchievementThisGame = true;
		if (inGame)
		{
			NotificationsManager.instance.AddNewNotification(l_achievement.iconName(true), l_achievement.title, Enums.NotificationType.Achievement);
			l_achievement.saveSelf();
			ChampionManager.instance.CheckForNotification(Enums.PlayableChampions.RustyBlitz);
			SocialGamingManager.instance.ReportAchievementProgress(l_achievement.socialGamingID, 100f, true);
		}
		else
		{
			l_achievement.completed = true;
		}
	}

	/// <summary>
	/// Linear search returning the first entry whose socialGamingID matches, or null if none does.
	/// </summary>
	public static BPRAchievement AchievementForID(string ID)
	{
		for (int i = 0; i < achievements.Count; i++)
		{
			if (achievements[i].socialGamingID == ID)
			{
				return achievements[i];
			}
		}
		return null;
	}

	public static void ReportProgressToSocialGaming()
	{
		for (int i = 0; i < achievements.Count; i++)
		{
			// Progress is sent only for entries touched this game whose local progress exceeds the
			// stored remote value, e.g. remote 40 and local 60 reports 60, while 60 and 60 sends
			// nothing.
			if (achievements[i].updatedThisGame && SocialGamingManager.instance.GetAchievementProgress(achievements[i].socialGamingID) < achievements[i].getProgress())
			{
				SocialGamingManager.instance.ReportAchievementProgress(achievements[i].socialGamingID, achievements[i].getProgress(), false);
			}
			// Cleared for every entry, reported or not, so the next game starts without pending
			// updates.
			achievements[i].updatedThisGame = false;
		}
		// Reloads SocialGamingManager's achievements after the reports are sent.
		SocialGamingManager.instance.LoadAchievements(false);
	}
}
