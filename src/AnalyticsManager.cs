/*
 * Sends game telemetry to two back ends: Dradis events and Unity Analytics custom events. Awake
 * sets the static instance, registers a generated session ID as a common Dradis value and starts
 * Unity Analytics. Update then polls once per frame until it can send the platform as a common
 * value, and disables itself after that. Focus changes send start_session and end_session events,
 * and the public Send methods report level, story, pause and resume events to both back ends. A
 * browser name can also be derived from a user agent string given through SetUserAgent.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics;

public class AnalyticsManager : MonoBehaviour {
	
	/// <summary>
	/// Returns the instance set by the most recent Awake; it stays null until an AnalyticsManager
	/// has run Awake.
	/// </summary>
	public static AnalyticsManager instance{
		get{
			return mInstance;
		}
	}
	
	private static AnalyticsManager mInstance;
	
	private string userAgent;
	private string appName;
	private string browserName;
	/// <summary>
	/// Becomes true once the platform value has been sent, so Update does that only once per
	/// enable.
	/// </summary>
	public bool hasSetValue;
	/// <summary>
	/// Counts frames polled without a usable platform name; once it passes 10 the fallback value is
	/// sent instead.
	/// </summary>
	int numTriesForValue;
	
	//Managing the custom events
	static string EVENT_START_LEVEL = "start_level";
	static string EVENT_END_LEVEL = "end_level";
	static string EVENT_FINISH_STORY_MODE = "finish_story_mode";
	static string EVENT_UNLOCKED_BANNER = "unlocked_banner";
	static string EVENT_RESUMED_GAME = "resumed_game";
	static string EVENT_PAUSED_GAME = "paused_game";
	
	/// <summary>
	/// The instance is set before anything else so other components can reach it, then the session
	/// ID is registered before Unity Analytics is started.
	/// </summary>
	void Awake(){
		mInstance = this;
		
		// Setting common values
		Dradis.SetCommonGameValue("sessionID", GetUniqueID());
		
		// Initialize Unity Analytics - Essential for Custom Events and A/B testing to work
		UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_APP_ID");
	}
	
	/// <summary>
	/// Resets the polling state on every enable, so enabling the component again sends the platform
	/// value again.
	/// </summary>
	void OnEnable(){
		hasSetValue = false;
		numTriesForValue = 0;
	}
	
	/// <summary>
	/// Once a value is sent, disabling the component stops Update from running at all, not just
	/// from doing work.
	/// </summary>
	void Update(){
		if(!hasSetValue){
			if((!string.IsNullOrEmpty(GetPlatform()) && GetPlatform() != "n/a") || numTriesForValue > 10){
				string l_value = GetPlatform();
				if(string.IsNullOrEmpty(l_value) || l_value == "n/a"){
					l_value = "web"; //If not web then something must have gone terribly wrong, so this is the best we can do
				}
				hasSetValue = true;
				Dradis.SetCommonGameValue("platform", l_value);
				this.enabled = false;
			}else{
				numTriesForValue++;
			}
		}
	}
	
	//Getting our ID
	private string GetUniqueID(){
		// Builds language-deviceId-seconds-microseconds-random, with the last three parts in
		// uppercase hex (255 becomes FF). Time.time counts from startup, so it is small while this
		// runs from Awake.
		System.DateTime epochStart = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
			double timestamp = (System.DateTime.UtcNow - epochStart).TotalSeconds;
			string finalstring = Application.systemLanguage + "-" +  SystemInfo.deviceUniqueIdentifier + "-" + string.Format("{0:X}", System.Convert.ToInt32(timestamp)) + "-" + string.Format ("{0:X}", System.Convert.ToInt32 (Time.time*1000000)) + "-"  + string.Format ("{0:X}", Random.Range(0, int.MaxValue));
			return finalstring;
	}
	
	/// <summary>
	/// Any platform not listed in the switch, web players included, gives "unknown".
	/// </summary>
	string GetPlatform(){
		switch (Application.platform) {
			case RuntimePlatform.IPhonePlayer:
				return "ios";
			case RuntimePlatform.Android:
				return "android";
			case RuntimePlatform.WindowsPlayer:
			case RuntimePlatform.WindowsEditor:
				return "pc";
			case RuntimePlatform.OSXEditor:
			case RuntimePlatform.OSXPlayer:
				return "mac";
			default:
				return "unknown";
		}
	}

	public void SetAppName(string l_value) {
		appName = l_value;
	}
	
	/// <summary>
	/// Stores the agent and recomputes browserName from it; this must run before any GetWebBrowser
	/// call, which calls Contains on userAgent and throws on null.
	/// </summary>
	public void SetUserAgent(string l_value) {
		userAgent = l_value;
		browserName = GetWebBrowser();
	}
	 
	/// <summary>
	/// A Chrome agent also contains "Safari" and a newer Opera agent also contains "Chrome", which
	/// is why those checks come first.
	/// </summary>
	public string GetWebBrowser() {
		//Ordering is important to detect proper values
		if (userAgent.Contains("OPR/")) {
			return "opera";
		}
		if (userAgent.Contains("Opera")) {
			return "opera";
		}
		if (userAgent.Contains("MSIE")) {
			return "internet explorer";
		}
		if (userAgent.Contains("Chrome")) {
			return "chrome";
		}
		if (userAgent.Contains("Safari")) {
			return "safari";
		}
		if (userAgent.Contains("Firefox")) {
			return "firefox";
		}

		int iBrowserEndIndex = userAgent.LastIndexOf(' ') + 1; // returns -1 + 1 = 0 if not found!
		int iBrowserMidIndex = userAgent.LastIndexOf('/');

		//Check string sanity
		if (iBrowserMidIndex > iBrowserEndIndex) {
			// Writes the browserName field as a side effect; SetUserAgent then overwrites it with
			// the returned value.
			browserName = userAgent.Substring(iBrowserEndIndex, iBrowserMidIndex - iBrowserEndIndex);
			// A token naming the app, in any case, returns appName; any other returns "n/a".
			if (string.Equals(browserName, appName, System.StringComparison.OrdinalIgnoreCase)) {
				return appName;
			}
			else {
				return "n/a";
			}
        }
        else {
			// No slash at all, or a slash before the last space, means there is no trailing
			// name/version token.
			return "n/a"; 
		}
	}

	/// <summary>
	/// Each gain or loss of focus sends its own event, so one run can report several sessions.
	/// </summary>
	void OnApplicationFocus(bool focusStatus) {
		if (focusStatus) {
			SendStartSessionEvent();
		}
		else {
			SendEndSessionEvent();
		}
	}
	
	/// <summary>
	/// Reads ChampionManager.instance, so that instance must exist before the first focus event.
	/// </summary>
	public void SendStartSessionEvent(){
		Dradis.GameEvent("start_session").Value("champion", ChampionManager.instance.analyticsBaseChampion.ToString()).PersonalInfo("deviceID", SystemInfo.deviceUniqueIdentifier).Send();
	}
	
	public void SendEndSessionEvent(){
		Dradis.GameEvent("end_session").Value("champion", ChampionManager.instance.analyticsBaseChampion.ToString()).PersonalInfo("deviceID", SystemInfo.deviceUniqueIdentifier).Send();
	}
	
	/// <summary>
	/// Levels go out 1-based: an enum value of 0 is sent as 1 to Dradis and as "level_1" to Unity
	/// Analytics.
	/// </summary>
	public void SendStartLevelEvent(Enums.BackgroundAreas level){
		//Analytics
		Dradis.GameEvent(EVENT_START_LEVEL).Value("level", (int)level + 1).PersonalInfo("deviceID", SystemInfo.deviceUniqueIdentifier).Send();
		
		//UnityAnalytics
		UnityAnalytics.CustomEvent(EVENT_START_LEVEL, new Dictionary<string, object>(){
				{"level", "level_" + ((int)level + 1)},
		});
	}
	
	public void SendEndLevelEvent(Enums.BackgroundAreas level){
		//Analytics
		Dradis.GameEvent(EVENT_END_LEVEL).Value("level", (int)level + 1).PersonalInfo("deviceID", SystemInfo.deviceUniqueIdentifier).Send();
		
		//UnityAnalytics
		UnityAnalytics.CustomEvent(EVENT_END_LEVEL, new Dictionary<string, object>(){
				{"level", "level_" + ((int)level + 1)},
		});
	}
	
	public void SendFinishStoryModeEvent(){
		//Analytics
		Dradis.GameEvent(EVENT_FINISH_STORY_MODE).Value("champion", ChampionManager.instance.analyticsBaseChampion.ToString()).PersonalInfo("deviceID", SystemInfo.deviceUniqueIdentifier).Send();
		
		//UnityAnalytics
		UnityAnalytics.CustomEvent(EVENT_FINISH_STORY_MODE, new Dictionary<string, object>(){
				{"champion", ChampionManager.instance.analyticsBaseChampion.ToString()},
		});
	}
	
   /// <summary>
   /// Sends the same payload as SendFinishStoryModeEvent, with the current champion added as a
   /// "skin" value.
   /// </summary>
   public void SendPerfectGameEvent(){
	 //Analytics
		Dradis.GameEvent(EVENT_FINISH_STORY_MODE).Value("champion", ChampionManager.instance.analyticsBaseChampion.ToString()).Value("skin", ChampionManager.instance.currentChampion.ToString()).PersonalInfo("deviceID", SystemInfo.deviceUniqueIdentifier).Send();
		 
	//UnityAnalytics
		UnityAnalytics.CustomEvent(EVENT_FINISH_STORY_MODE, new Dictionary<string, object>(){
				{"champion", ChampionManager.instance.analyticsBaseChampion.ToString()},
			   {"skin", ChampionManager.instance.currentChampion.ToString()},
		});
	}
	
	/// <summary>
	/// Pause and resume events carry only the base champion.
	/// </summary>
	public void SendGamePausedEvent(){
		//Analytics
		Dradis.GameEvent(EVENT_PAUSED_GAME).Value("champion", ChampionManager.instance.analyticsBaseChampion.ToString()).PersonalInfo("deviceID", SystemInfo.deviceUniqueIdentifier).Send();
		
		//UnityAnalytics
		UnityAnalytics.CustomEvent(EVENT_PAUSED_GAME, new Dictionary<string, object>(){
			{"champion", ChampionManager.instance.analyticsBaseChampion.ToString()},
		});
	}
	
	public void SendGameResumedEvent(){
		//Analytics
		Dradis.GameEvent(EVENT_RESUMED_GAME).Value("champion", ChampionManager.instance.analyticsBaseChampion.ToString()).PersonalInfo("deviceID", SystemInfo.deviceUniqueIdentifier).Send();
		
		//UnityAnalytics
		UnityAnalytics.CustomEvent(EVENT_RESUMED_GAME, new Dictionary<string, object>(){
			{"champion", ChampionManager.instance.analyticsBaseChampion.ToString()},
		});
	}
}
