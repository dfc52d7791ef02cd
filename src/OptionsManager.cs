/*
 * Holds the music, sound and language options as static state. Each setter applies the value at
 * once, to SoundManager's mute flags or to Localization.language, and saves it through
 * SaveDataManager. The getters read only the static fields, which hold false, false and null until
 * first assigned. defaultLanguageForDevice maps the device's system language to one of the locale
 * codes used here.
 */
using UnityEngine;
	
public class OptionsManager : MonoBehaviour {
	
	private static bool _musicEnabled;
	private static bool _soundsEnabled;
	private static string _language;
	
	/// <summary>
	/// The enabled flag is inverted into SoundManager's mute flag, then saved under
	/// MUSIC_ENABLED_KEY; the setter saves even when the value is unchanged.
	/// </summary>
	public static bool musicEnabled {
		get {
			return _musicEnabled;
		}
		set {
			_musicEnabled = value;
			SoundManager.Instance.mutedMusic = !_musicEnabled;
			SaveDataManager.instance.SetBool(Constants.instance.MUSIC_ENABLED_KEY, _musicEnabled, true, false);
		}
	}
	
	/// <summary>
	/// Same pattern as musicEnabled, for sound effects under SOUNDS_ENABLED_KEY.
	/// </summary>
	public static bool soundsEnabled {
		get {
			return _soundsEnabled;
		}
		set {
			_soundsEnabled = value;
			SoundManager.Instance.mutedSFX = !_soundsEnabled;
			SaveDataManager.instance.SetBool(Constants.instance.SOUNDS_ENABLED_KEY, _soundsEnabled, true, false);
		}
	}
	
	/// <summary>
	/// Changing Localization.language switches later Localization.Get lookups to the new language
	/// before the code is saved.
	/// </summary>
	public static string language {
		get {
			return _language;
		}
		set {
			_language = value;
			Localization.language = _language;
			SaveDataManager.instance.SetString(Constants.instance.LANGUAGE_KEY, _language, true, false);
		}
	}
	
	/// <summary>
	/// Counts both the simplified and the traditional code; a null language gives false.
	/// </summary>
	public static bool IsLanguageChinese {
		get {
			return (language == "zh_CN" || language == "zh_TW");
		}
	}
	
	public static bool IsLanguageChineseSimplified {
		get {
			return (language == "zh_CN");
		}
	}
	
	/// <summary>
	/// Several languages have their own codes, so Spanish gives es_MX and Portuguese gives pt_BR;
	/// many others, Japanese among them, map to en_US.
	/// </summary>
	public static string defaultLanguageForDevice {
		get {
			switch(Application.systemLanguage){
				case SystemLanguage.Afrikaans:
					return "en_US";
				case SystemLanguage.Arabic:
					return "en_US";
				case SystemLanguage.Basque:
					return "en_US";
				case SystemLanguage.Belarusian:
					return "en_US";
				case SystemLanguage.Bulgarian:
					return "en_US";
				case SystemLanguage.Catalan:
					return "en_US";
				case SystemLanguage.Chinese:
					return "zh_CN";
				case SystemLanguage.ChineseSimplified:
					return "zh_CN";
				case SystemLanguage.ChineseTraditional:
					return "zh_TW";
				case SystemLanguage.Czech:
					return "cs_CZ";
				case SystemLanguage.Danish:
					return "en_US";
				case SystemLanguage.Dutch:
					return "en_US";
				case SystemLanguage.English:
					return "en_US";
				case SystemLanguage.Estonian:
					return "en_US";
				case SystemLanguage.Faroese:
					return "en_US";
				case SystemLanguage.Finnish:
					return "en_US";
				case SystemLanguage.French:
					return "fr_FR";
				case SystemLanguage.German:
					return "de_DE";
				case SystemLanguage.Greek:
					return "el_GR";
				case SystemLanguage.Hebrew:
					return "en_US";
				case SystemLanguage.Hungarian:
					return "hu_HU";
				case SystemLanguage.Icelandic:
					return "en_US";
				case SystemLanguage.Indonesian:
					return "id_ID";
				case SystemLanguage.Italian:
					return "it_IT";
				case SystemLanguage.Japanese:
					return "en_US";
				case SystemLanguage.Korean:
					return "ko_KR";
				case SystemLanguage.Latvian:
					return "en_US";
				case SystemLanguage.Lithuanian:
					return "en_US";
				case SystemLanguage.Norwegian:
					return "en_US";
				case SystemLanguage.Polish:
					return "pl_PL";
				case SystemLanguage.Portuguese:
					return "pt_BR";
				case SystemLanguage.Romanian:
					return "ro_RO";
				case SystemLanguage.Russian:
					return "ru_RU";
				case SystemLanguage.SerboCroatian:
					return "en_US";
				case SystemLanguage.Slovak:
					return "en_US";
				case SystemLanguage.Slovenian:
					return "en_US";
				case SystemLanguage.Spanish:
					return "es_MX";
				case SystemLanguage.Swedish:
					return "en_US";
				case SystemLanguage.Thai:
					return "th_TH";
				case SystemLanguage.Turkish:
					return "tr_TR";
				case SystemLanguage.Ukrainian:
					return "en_US";
				case SystemLanguage.Unknown:
					return "en_US";
				case SystemLanguage.Vietnamese:
					return "vn_VN";
			}
			// Reached for any SystemLanguage value that has no case in the switch.
			return "en_US";
		}
	}
}
