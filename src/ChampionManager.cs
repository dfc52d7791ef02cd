using UnityEngine;

/// <summary>
/// The chosen champion and skin, the player's object in the game scene, and which champions can be
/// bought. What outlives a game is kept in SaveDataManager.
/// </summary>
public class ChampionManager : MonoBehaviour
{
	private static ChampionManager mInstance;
	public static ChampionManager instance { get { return mInstance; } }

	private const string HAS_PLAYED_AS_THRESH_KEY = "HasPlayedAsThresh";
	private const string HAS_PLAYED_AS_NAUTILUS_KEY = "HasPlayedAsNautilus";
	private const string HAS_PLAYED_AS_URF_KEY = "HasPlayedAsUrf";
	private const string NOTIFIED_KEY_PREFIX = "ChampionNotified";
	// Completed achievements needed before the rusty skin can be bought.
	private const int ACHIEVEMENTS_FOR_RUSTY_BLITZ = 25;

	private GameObject mPlayer;
	private Enums.PlayableChampions _currentChampion;

	/// <summary>
	/// The skin being played.
	/// </summary>
	public Enums.PlayableChampions currentChampion
	{
		get { return _currentChampion; }
		set { _currentChampion = value; }
	}

	/// <summary>
	/// The champion behind the current skin: every Blitz skin is Blitz.
	/// </summary>
	public Enums.BasePlayableChampions currentBaseChampion
	{
		get { return BaseChampionOf(currentChampion); }
	}

	public Enums.BasePlayableChampions analyticsBaseChampion
	{
		get { return currentBaseChampion; }
	}

	/// <summary>
	/// The object named "player" in the loaded scene, looked up again whenever the last one is gone.
	/// </summary>
	public GameObject player
	{
		get
		{
			if (mPlayer == null)
			{
				mPlayer = GameObject.Find("player");
			}
			return mPlayer;
		}
	}

	public Transform playerTransform
	{
		get { return player != null ? player.transform : null; }
	}

	public bool hasPlayedAsThresh
	{
		get { return SaveDataManager.instance.GetBool(HAS_PLAYED_AS_THRESH_KEY, false); }
		set { SaveDataManager.instance.SetBool(HAS_PLAYED_AS_THRESH_KEY, value, true); }
	}

	public bool hasPlayedAsNautilus
	{
		get { return SaveDataManager.instance.GetBool(HAS_PLAYED_AS_NAUTILUS_KEY, false); }
		set { SaveDataManager.instance.SetBool(HAS_PLAYED_AS_NAUTILUS_KEY, value, true); }
	}

	public bool hasPlayedAsUrf
	{
		get { return SaveDataManager.instance.GetBool(HAS_PLAYED_AS_URF_KEY, false); }
		set { SaveDataManager.instance.SetBool(HAS_PLAYED_AS_URF_KEY, value, true); }
	}

	void Awake()
	{
		mInstance = this;
	}

	private static Enums.BasePlayableChampions BaseChampionOf(Enums.PlayableChampions l_champion)
	{
		switch (l_champion)
		{
		case Enums.PlayableChampions.Thresh:
			return Enums.BasePlayableChampions.Thresh;
		case Enums.PlayableChampions.Nautilus:
			return Enums.BasePlayableChampions.Nautilus;
		case Enums.PlayableChampions.Urf:
			return Enums.BasePlayableChampions.Urf;
		default:
			return Enums.BasePlayableChampions.Blitz;
		}
	}

	/// <summary>
	/// Unlock rules: beating the game as Blitz opens Thresh and the arcade skin, as Thresh opens
	/// Nautilus, as Nautilus opens Urf; the rusty skin needs enough completed achievements.
	/// </summary>
	public bool CanBePurchased(Enums.PlayableChampions l_champion)
	{
		switch (l_champion)
		{
		case Enums.PlayableChampions.Thresh:
		case Enums.PlayableChampions.ArcadeBlitz:
			return StatisticsManager.GetStatistic(StatisticsManager.numTimesGameBeatenAsBlitzKey) > 0;
		case Enums.PlayableChampions.Nautilus:
			return StatisticsManager.GetStatistic(StatisticsManager.numTimesGameBeatenAsThreshKey) > 0;
		case Enums.PlayableChampions.Urf:
			return StatisticsManager.GetStatistic(StatisticsManager.numTimesGameBeatenAsNautilusKey) > 0;
		case Enums.PlayableChampions.RustyBlitz:
			return NumCompletedAchievements() >= ACHIEVEMENTS_FOR_RUSTY_BLITZ;
		default:
			return true;
		}
	}

	/// <summary>
	/// Queues one champion notification the first time l_champion can be bought; the save remembers it.
	/// </summary>
	public void CheckForNotification(Enums.PlayableChampions l_champion)
	{
		string key = NOTIFIED_KEY_PREFIX + l_champion.ToString();
		if (CanBePurchased(l_champion) && !SaveDataManager.instance.GetBool(key, false))
		{
			SaveDataManager.instance.SetBool(key, true, true);
			string name = l_champion.ToString().ToLower();
			NotificationsManager.instance.AddNewNotification("Icon" + l_champion.ToString(), Localization.Get("champion name " + name), Enums.NotificationType.Champion);
		}
	}

	private int NumCompletedAchievements()
	{
		int count = 0;
		for (int i = 0; i < AchievementsManager.achievements.Count; i++)
		{
			if (AchievementsManager.achievements[i].completed)
			{
				count++;
			}
		}
		return count;
	}
}
