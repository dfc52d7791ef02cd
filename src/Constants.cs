using System.Collections.Generic;

/// <summary>
/// Fixed values shared by the scripts: screen indexes, limits, save keys and sound names.
/// </summary>
public class Constants
{
	private static Constants mInstance;

	public static Constants instance
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = new Constants();
			}
			return mInstance;
		}
	}

	// Screens, by build index.
	public readonly int PRELOADER_SCREEN_INDEX = 0;
	public readonly int INTRO_COMIC_SCREEN_INDEX = 1;
	public readonly int TITLE_SCREEN_INDEX = 2;
	public readonly int SETUP_SCREEN_INDEX = 3;
	public readonly int GAME_SCREEN_INDEX = 4;

	public readonly int MAX_LIVES = 5;

	// Index in SocialGamingManager.leaderboardNames; infinite mode has the only leaderboard.
	public readonly int INFINITE_MODE_LEADERBOARD_INDEX = 0;

	/// <summary>
	/// Service ids by cleaned title (BPRAchievement's prefix, a dot, then the title with spaces as underscores,
	/// no apostrophes or parentheses). Empty: no service ids are known, so BPRAchievement falls back
	/// to the cleaned title itself as the id.
	/// </summary>
	public readonly Dictionary<string, string> GOOGLE_PLAY_ACHIEVEMENT_IDS = new Dictionary<string, string>();

	// Save keys.
	public readonly string MUSIC_ENABLED_KEY = "MusicEnabled";
	public readonly string SOUNDS_ENABLED_KEY = "SoundsEnabled";
	public readonly string LANGUAGE_KEY = "Language";
	public readonly string HAS_SEEN_TUTORIAL_KEY = "HasSeenTutorial";

	// Sound names.
	public readonly string MENU_BUTTON_CLICK_SOUND = "menu_button_click";
	public readonly string ACHIEVEMENT_COMPLETE_SOUND = "achievement_complete";
	public readonly string CHAMPION_UNLOCK_SOUND = "champion_unlock";
	public readonly string TRANSITION_DOORS_CLOSE_SOUND = "transition_doors_close";
	public readonly string TRANSITION_DOORS_OPEN_SOUND = "transition_doors_open";
	public readonly string BOSS_TITLE_CARD_EXIT = "boss_title_card_exit";
	public readonly string BOSS_DEFEAT_BACKGROUND_EFFECT_SHEEN_SOUND = "boss_defeat_background_effect_sheen";
	public readonly string LULU_TRANSMOGULATE_SOUND = "lulu_transmogulate";
	public readonly string GAME_VICTORY_STINGER = "game_victory_stinger";
}
