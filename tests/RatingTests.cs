/*
 * Checks when RatingManager opens the rate-us popup and how each answer is saved. Each case seeds
 * the save data with a rating status, a remind time and progress counts, then launches for one
 * frame. Launch returns AndroidRateUsPopUp.current, so a null result means no prompt.
 */
using System;
using UnityEngine;
using Xunit;

public class RatingTests : EngineTest
{
	static float Now()
	{
		// Seconds from a fixed UTC point as a float, the form written to rate_remind_time.
		return (float)(DateTime.UtcNow - new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc)).TotalSeconds;
	}

	// A launch with the given progress: RatingManager's Start decides on the first frame.
	static AndroidRateUsPopUp Launch(int gamesBeaten, int levels)
	{
		SaveDataManager.instance.SetInt("StatisticNumTimesGameBeaten", gamesBeaten, false);
		SaveDataManager.instance.SetInt("StatisticNumLevelsCompleted", levels, false);
		Scenes.Make("rating").AddComponent<RatingManager>();
		Frames(1);
		return AndroidRateUsPopUp.current;
	}

	[Theory]
	[InlineData(null, 0, 0, 2, 0, false)]      // never asked, too little progress
	[InlineData(null, 0, 0, 3, 0, true)]       // 3 levels completed
	[InlineData(null, 0, 1, 0, 0, true)]       // a game beaten
	[InlineData("rated", 0, 1, 3, 0, false)]
	[InlineData("reminded", 2, 0, 6, 3, false)] // 3 new levels, but only 2 days since
	[InlineData("reminded", 4, 0, 6, 3, true)]
	[InlineData("reminded", 4, 0, 5, 3, false)] // 4 days, but 2 new levels only
	public void AsksWhenProgressAndStatusAllow(string status, int daysSinceRemind, int gamesBeaten, int levels, int levelsAtRemind, bool asks)
	{
		StartManagers();
		SaveDataManager save = SaveDataManager.instance;
		if(status != null) save.SetString("rate_status", status, false);
		// Each day is 86400 seconds, so 4 days puts the remind time 345600 seconds before now.
		save.SetFloat("rate_remind_time", Now() - daysSinceRemind * 86400f, false);
		save.SetInt("rate_remind_total_levels_completed", levelsAtRemind, false);
		Assert.Equal(asks, Launch(gamesBeaten, levels) != null);
	}

	[Theory]
	[InlineData(AndroidDialogResult.RATED, "rated")]
	[InlineData(AndroidDialogResult.REMIND, "reminded")]
	[InlineData(AndroidDialogResult.DECLINED, "declined")]
	public void AnswerIsSavedAndTheNextLaunchDoesNotAsk(AndroidDialogResult answer, string status)
	{
		StartManagers();
		// One game beaten is enough progress to ask.
		AndroidRateUsPopUp popup = Launch(1, 4);
		Assert.Equal("Rate the game", popup.title);
		popup.Answer(answer);
		SaveDataManager save = SaveDataManager.instance;
		Assert.Equal(status, save.GetString("rate_status"));
		if(answer == AndroidDialogResult.REMIND)
		{
			Assert.Equal(1, save.GetInt("rate_remind_total_games_beaten", 0));
			Assert.Equal(4, save.GetInt("rate_remind_total_levels_completed", 0));
			// The stored remind time must lie within five minutes of now.
			Assert.InRange(save.GetFloat("rate_remind_time", 0f), Now() - 300f, Now() + 300f);
		}
		// The app goes to the background, then starts again.
		Engine.Focus(false);
		// Even with more progress, 2 games and 8 levels, the next launch doesn't ask.
		Restart();
		Assert.Null(Launch(2, 8));
	}
}
