using UnityEngine;

/// <summary>
/// The game's start, on the preloader object. Awake (which runs although the component starts
/// disabled) creates the managers that live through every level, each on an object of its own, and
/// loads the saved options and achievements, so that the expansion check already has its popups and
/// language. ExpansionFileManager enables this component once the check passes; that lets
/// PreloaderCheckToLoadGameBehavior, on the same object, run.
/// </summary>
public class CreateUniversalManagersScript : MonoBehaviour
{
	/// <summary>
	/// The language files handed to TextManager, named after their language (e.g. "en_US").
	/// </summary>
	public TextAsset[] localizationFiles = new TextAsset[0];

	/// <summary>
	/// The social service's leaderboard ids, by Constants' leaderboard indexes.
	/// </summary>
	public string[] leaderboardNames = { "infinite mode" };

	void Awake()
	{
		// The managers are made once; a second start finds them alive.
		if(ScreenManager.instance != null)
		{
			return;
		}

		CreateManager("_SoftPauseScript").AddComponent<SoftPauseScript>();
		CreateManager("_EventManager").AddComponent<EventManager>();
		CreateManager("_SaveDataManager").AddComponent<SaveDataManager>();
		CreateManager("_TextManager").AddComponent<TextManager>()._localizationFiles = localizationFiles;

		GameObject sound = CreateManager("_SoundManager");
		sound.AddComponent<SoundManager>();
		sound.AddComponent<BPRSoundManager>();

		GameObject screenAndPopup = CreateManager("_ScreenAndPopupManager");
		screenAndPopup.AddComponent<ShowPopupsBehavior>();
		screenAndPopup.AddComponent<PopupManager>();
		screenAndPopup.AddComponent<ScreenManager>();

		CreateManager("_PrefabManager").AddComponent<PrefabManager>();
		CreateManager("_AnalyticsManager").AddComponent<AnalyticsManager>();
		CreateManager("_DeviceInfoManager").AddComponent<DeviceInfoManager>();
		CreateManager("_SettingsManager").AddComponent<SettingsManager>();
		CreateManager("_AndroidBackButton").AddComponent<AndroidBackButtonBehavior>();
		CreateNotificationsManager();

		CreateManager("_ChampionManager").AddComponent<ChampionManager>();
		CreateManager("_PoroManager").AddComponent<PoroManager>();
		CreateManager("_HealthManager").AddComponent<HealthManager>();
		CreateManager("_CurrencyManager").AddComponent<CurrencyManager>();
		CreateManager("_UpgradeManager").AddComponent<UpgradeManager>();
		CreateManager("_EndGameBehavior").AddComponent<EndGameBehavior>();
		CreateManager("_SetGameOverScreenInfo").AddComponent<SetGameOverScreenInfoBehavior>();
		CreateManager("_TutorialSequence").AddComponent<TutorialSequenceBehavior>();

		CreateSocialGamingManager();

		LoadSavedData();

		AchievementsManager.LoadAchievements();
	}

	/// <summary>
	/// Reached when the expansion check has passed.
	/// </summary>
	void OnEnable()
	{
		PreloaderCheckToLoadGameBehavior preloaderCheck = GetComponent<PreloaderCheckToLoadGameBehavior>();
		if(preloaderCheck != null)
		{
			preloaderCheck.enabled = true;
		}
		Invoke("InitializeSocialGamingManager", 0f);
	}

	GameObject CreateManager(string l_name)
	{
		GameObject obj = new GameObject(l_name);
		DontDestroyOnLoad(obj);
		return obj;
	}

	/// <summary>
	/// The notification card NotificationsManager looks up in its Awake, built blank under it.
	/// </summary>
	void CreateNotificationsManager()
	{
		GameObject obj = CreateManager("_NotificationsManager");
		GameObject card = CreateChild(obj, "notification complete card");
		CreateChild(card, "icon").AddComponent<UISprite>();
		CreateChild(card, "title").AddComponent<UILabel>();
		CreateChild(card, "description").AddComponent<UILabel>();
		card.AddComponent<NotificationCardTweenBehavior>();
		obj.AddComponent<NotificationsManager>();
	}

	GameObject CreateChild(GameObject l_parent, string l_name)
	{
		GameObject child = new GameObject(l_name);
		child.transform.parent = l_parent.transform;
		return child;
	}

	/// <summary>
	/// Android gets Google Play, iPhone Game Center, and any other platform no service.
	/// </summary>
	void CreateSocialGamingManager()
	{
		GameObject obj = CreateManager("_SocialGamingManager");
		SocialGamingManager social;
		if(Application.platform == RuntimePlatform.Android)
		{
			social = obj.AddComponent<BPRGooglePlayManager>();
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			social = obj.AddComponent<BPRGameCenterManager>();
		}
		else
		{
			social = obj.AddComponent<DummySocialGamingManager>();
		}
		social.leaderboardNames = leaderboardNames;
	}

	/// <summary>
	/// Sign-in starts once the preloader listens for its friend-score result, which it subscribes to
	/// in its first Update; begun earlier (in Awake, or while the expansion popup waits), the result
	/// could arrive unheard and the preloader would wait for it for ever.
	/// </summary>
	void InitializeSocialGamingManager()
	{
		SocialGamingManager.instance.Initialize();
	}

	/// <summary>
	/// Music and sounds are on and the language is the device's until the player changes them.
	/// </summary>
	void LoadSavedData()
	{
		SaveDataManager save = SaveDataManager.instance;
		Constants c = Constants.instance;
		OptionsManager.musicEnabled = save.GetBool(c.MUSIC_ENABLED_KEY, true);
		OptionsManager.soundsEnabled = save.GetBool(c.SOUNDS_ENABLED_KEY, true);
		OptionsManager.language = save.GetString(c.LANGUAGE_KEY, OptionsManager.defaultLanguageForDevice);
		TutorialSequenceBehavior.instance.hasSeenTutorial = save.GetBool(c.HAS_SEEN_TUTORIAL_KEY, false);
	}
}
