/*
 * Decides once, at Start, whether to ask the player to rate the game, and records the answer in
 * SaveDataManager. A saved status of rated or declined stops all future prompts. A remind status
 * brings the prompt back only after minutesTillRemind has passed and the player has progressed
 * since the reminder. With no status, progress alone decides. The dialog's result goes to
 * OnAppRateAccept, OnAppRateRemind or OnAppRateDecline, and the remind path saves the time and
 * progress counters that later checks compare against.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;

public class RatingManager : MonoBehaviour 
{
	// Setting status when player rate this app.
	private const string	RATE_STATUS_KEY						= "rate_status";
	private const string	RATE_REMIND_TIME_KEY				= "rate_remind_time";
	private const string	RATE_REMIND_TOTAL_LEVELS_COMPLETED_KEY = "rate_remind_total_levels_completed";
	private const string	RATE_REMIND_TOTAL_GAMES_BEATEN_KEY 	= "rate_remind_total_games_beaten";
	private const string	RATE_STATUS_RATED			= "rated";
	private const string	RATE_STATUS_REMINDED		= "reminded";
	private const string	RATE_STATUS_DECLINED		= "declined";
	
	public float minutesTillRemind = 4320f; // 3 days
	/// <summary>
	/// Completed levels, counted from the saved baseline, needed before a prompt.
	/// </summary>
	public int levelsTillRemind = 3;

    private static Dictionary<string, int> rr;
	
	private void Start()
	{
		if(ShouldDisplayRatePopup())
			DisplayRatePopup();
	}

	private bool ShouldDisplayRatePopup()
	{
		string status = SaveDataManager.instance.GetString(RATE_STATUS_KEY);
		// Any other status, including none saved, falls through to the base progress check.
		switch(status) 
		 {
			case RATE_STATUS_RATED:
			case RATE_STATUS_DECLINED:
				return false;
			case RATE_STATUS_REMINDED:
				return HasMetRemindConditions();
			default:
				return HasMetBaseConditions();
		}
	}
	
	private bool HasMetRemindConditions()
	{
		if(HasMetBaseConditions())
		{
			// With no saved time, the default of -1 makes the elapsed time always exceed the
			// limit.
			float lastRemindDateReal = SaveDataManager.instance.GetFloat(RATE_REMIND_TIME_KEY, -1f);
			float currentDate = GetTimestamp();
			
			// Converts minutes to seconds; the default of 4320 gives 259200.
			float oneDayInSeconds = 60 * minutesTillRemind;
			if(currentDate - lastRemindDateReal > oneDayInSeconds)
			{
				return true;
			}
		}
		return false;
	}
	
	private bool HasMetBaseConditions()
	{
		int numGamesBeatenReal = SaveDataManager.instance.GetInt(RATE_REMIND_TOTAL_GAMES_BEATEN_KEY, 0);
		int numLevelsCompleted = SaveDataManager.instance.GetInt(RATE_REMIND_TOTAL_LEVELS_COMPLETED_KEY, 0);
		// For example, with no saved baseline, three completed levels or one beaten game is
		// enough. After a reminder saved at 5 levels, reaching 8 qualifies.
		return StatisticsManager.numTimesGameBeaten > numGamesBeatenReal || (StatisticsManager.numLevelsCompleted - numLevelsCompleted) >= levelsTillRemind;
	}
	
	
	private void DisplayRatePopup()
	{
		DisplayAndroidRatePopup();
	}
	
	private void DisplayIOSRatePopup()
	{
		IOSRateUsPopUp.Create(Localization.Get("rate title"),
						   Localization.Get("rate message"),
						   Localization.Get("rate accept"),
						   Localization.Get("rate remind"),
						   Localization.Get("rate decline")
		                      ).OnComplete += OnIOSRatePopUpClose;
	}
	
	private void DisplayAndroidRatePopup()
	{
		string link = "market://details?id=com.cyvevel.blitzcrankspororoundup";
		Debug.Log(link);
		AndroidRateUsPopUp.Create(Localization.Get("rate title"),
						   Localization.Get("rate message"),
		                   link,
						   Localization.Get("rate accept"),
						   Localization.Get("rate remind"),
						   Localization.Get("rate decline")
		                      ).OnComplete += OnAndroidRatePopUpClose;
	}
	
	private void OnIOSRatePopUpClose(IOSDialogResult result)
	{
		// Any other result does nothing and leaves the status unchanged, so the next Start decides
		// again.
		switch(result) 
		{
			case IOSDialogResult.RATED:
				OnAppRateAccept();
				break;
			case IOSDialogResult.REMIND:
				OnAppRateRemind();
				break;
			case IOSDialogResult.DECLINED:
				OnAppRateDecline();
				break;
		}
	}
	
	private void OnAndroidRatePopUpClose(AndroidDialogResult result)
	{
		switch(result) 
		{
			case AndroidDialogResult.RATED:
				OnAppRateAccept();
				break;
			case AndroidDialogResult.REMIND:
				OnAppRateRemind();
				break;
			case AndroidDialogResult.DECLINED:
				OnAppRateDecline();
				break;
		}
	}
	
	private void OnAppRateAccept()
	{
		SaveDataManager.instance.SetString(RATE_STATUS_KEY, RATE_STATUS_RATED, false);
	}
	
	private void OnAppRateRemind()
	{
		SaveDataManager.instance.SetString(RATE_STATUS_KEY, RATE_STATUS_REMINDED, false);
		SaveDataManager.instance.SetFloat(RATE_REMIND_TIME_KEY, GetTimestamp(), false);
		// These counters become the new baseline, so the next prompt needs fresh progress made
		// after this reminder.
		SaveDataManager.instance.SetInt(RATE_REMIND_TOTAL_LEVELS_COMPLETED_KEY, StatisticsManager.numLevelsCompleted, false);
		SaveDataManager.instance.SetInt(RATE_REMIND_TOTAL_GAMES_BEATEN_KEY, StatisticsManager.numTimesGameBeaten, false);
	}
	
	private void OnAppRateDecline()
	{
		SaveDataManager.instance.SetString(RATE_STATUS_KEY, RATE_STATUS_DECLINED, false);
	}
	
    private float GetTimestamp ()
    {
		// Seconds since the fixed reference moment built here, returned as a float for SetFloat.
		// Only the difference between two such values is used.
		DateTime epochLocal = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
		TimeSpan timeSpan = (DateTime.UtcNow - epochLocal);
		return (float)timeSpan.TotalSeconds;
    }
}
