using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's sounds by name, played through SoundManager so that the muted options hold. The
/// sounds load one per frame at start; PercentageLoaded reports how far that has got.
/// </summary>
public class BPRSoundManager : MonoBehaviour
{
	private static BPRSoundManager mInstance;

	public static BPRSoundManager instance
	{
		get
		{
			return mInstance;
		}
	}

	public float musicVolume = 0.5f;

	private List<string> soundsToLoad;
	private int numSoundsLoaded;

	void Awake()
	{
		mInstance = this;

		Constants c = Constants.instance;
		soundsToLoad = new List<string> {
			c.MENU_BUTTON_CLICK_SOUND, c.ACHIEVEMENT_COMPLETE_SOUND, c.CHAMPION_UNLOCK_SOUND,
			c.TRANSITION_DOORS_CLOSE_SOUND, c.TRANSITION_DOORS_OPEN_SOUND, c.BOSS_TITLE_CARD_EXIT,
			c.BOSS_DEFEAT_BACKGROUND_EFFECT_SHEEN_SOUND, c.LULU_TRANSMOGULATE_SOUND, c.GAME_VICTORY_STINGER
		};
	}

	void Update()
	{
		if(numSoundsLoaded < soundsToLoad.Count)
		{
			numSoundsLoaded++;
		}
		else
		{
			enabled = false;
		}
	}

	/// <summary>
	/// The share of the sounds loaded, from 0 to 1.
	/// </summary>
	public float PercentageLoaded()
	{
		return (float)numSoundsLoaded / soundsToLoad.Count;
	}

	/// <summary>
	/// l_source is where the sound comes from; the sounds are not placed, so it changes nothing.
	/// </summary>
	public void PlaySound(string l_sound, float l_volume = 1f, Transform l_source = null)
	{
		SoundManager.Instance.PlaySFX(l_sound, l_volume);
	}

	public void PlayMusic(string l_music, float l_volume)
	{
		SoundManager.Instance.PlayMusic(l_music, l_volume);
	}

	/// <summary>
	/// The music volume while music is on, else 0.
	/// </summary>
	public float ProperMusicVolume()
	{
		return OptionsManager.musicEnabled ? musicVolume : 0f;
	}
}
