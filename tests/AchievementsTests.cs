/*
 * Helpers shared by the achievement tests, then whole-game checks of persistence, secrecy,
 * sorting, reset and end-of-game reporting. StartSignedIn boots on Android with a successful
 * Google Play connection and gives every achievement a service entry. Find and Notified read
 * private members through reflection. Play queues events and runs frames so the managers deliver
 * them. Save, restart and SetFinalSaveData then show what survives a new start and what is sent to
 * the service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Starts, finds, plays and observes achievements.
public abstract class AchievementTest : EngineTest
{
	// The start on Android, signed in, with every achievement (standard) on the Google Play account.
	protected static void StartSignedIn()
	{
		Engine.platform = RuntimePlatform.Android;
		GooglePlayConnection.connectSucceeds = true;
		GooglePlayTests.StartGame();
		foreach(BPRAchievement a in AchievementsManager.achievements)
		{
			// Overwrites any entry with a default GPAchievement, so Reported sees an unlock only
			// if this test caused it.
			GooglePlayManager.instance.achievements[a.socialGamingID] = new GPAchievement();
		}
		AchievementsManager.newAchievementThisGame = false;
	}

	// The achievement whose raw (save key) title is l_title.
	protected static BPRAchievement Find(string l_title)
	{
		// Matches on the private _title, the form used in save keys. Single throws when no
		// achievement, or more than one, has that title.
		FieldInfo raw = typeof(BPRAchievement).GetField("_title", BindingFlags.NonPublic | BindingFlags.Instance);
		return AchievementsManager.achievements.Single(a => (string)raw.GetValue(a) == l_title);
	}

	// Titles of the achievement notifications waiting in the queue.
	protected static List<string> Notified()
	{
		// notificationsInQueue is private and its items' type is not referenced here, so Type and
		// Title are read by property name. Only achievement notifications are kept.
		IList queue = (IList)typeof(NotificationsManager).GetField("notificationsInQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NotificationsManager.instance);
		Func<object, string, object> get = (n, p) => n.GetType().GetProperty(p).GetValue(n);
		return queue.Cast<object>().Where(n => (Enums.NotificationType)get(n, "Type") == Enums.NotificationType.Achievement).Select(n => (string)get(n, "Title")).ToList();
	}

	protected static bool Saved(string l_title)
	{
		// For example, "manly support" reads "Achievementmanly supportCompleted", defaulting to
		// false.
		return SaveDataManager.instance.GetBool("Achievement" + l_title + "Completed", false);
	}

	protected static bool Reported(BPRAchievement a)
	{
		// The dictionary indexer throws for an achievement with no entry. StartSignedIn adds one
		// for each achievement.
		return GooglePlayManager.instance.achievements[a.socialGamingID].state == GPAchievementState.STATE_UNLOCKED;
	}

	protected static Func<IEvent>[] X(int n, Func<IEvent> e)
	{
		return Enumerable.Repeat(e, n).ToArray();
	}

	// Queues each event (or Func making one); an Action first runs a frame to deliver what is queued.
	// Ends with a frame, so everything is delivered.
	protected static void Play(params object[] l_steps)
	{
		// An Action first runs Frames(1), so events queued before it are delivered before it
		// changes state. This is how Rows(10) takes effect before the stun that follows.
		foreach(object step in l_steps)
		{
			if(step is Action)
			{
				Frames(1);
				((Action)step)();
			}
			else if(step is IEvent)
			{
				EventManager.instance.QueueEvent((IEvent)step);
			}
			else if(step is Func<IEvent>)
			{
				EventManager.instance.QueueEvent(((Func<IEvent>)step)());
			}
			else
			{
				// Anything else is cast to IEnumerable, such as the arrays from X or Purchases,
				// and played recursively. The nested call ends with its own frame, and a step that
				// is not enumerable throws.
				Play(((IEnumerable)step).Cast<object>().ToArray());
			}
		}
		Frames(1);
	}
}

public class AchievementsTests : AchievementTest
{
	[Fact]
	public void CompletionIsShownReportedSavedAndReadBackByANewStart()
	{
		StartSignedIn();
		// The start already writes the achievement's completed key as False into savedata.txt.
		Assert.Contains("Achievementmanly supportCompleted\tFalse", File.ReadAllText(Path.Combine(saveFolder, "savedata.txt")));
		BPRAchievement braum = Find("manly support");

		Play(new DancedWithBraumEvent());
		Frames(2);

		// The card's title label shows the public title, not the raw one.
		Assert.Equal(braum.title, GameObject.Find("notification complete card").transform.Find("title").GetComponent<UILabel>().text);
		Assert.True(Reported(braum));
		EndGameBehavior.instance.SetFinalSaveData(false);
		// SetFinalSaveData writes the save before Restart. Completion is then read back, and
		// dancing again queues no notification.
		Restart();
		Assert.True(Find("manly support").completed);
		Play(new DancedWithBraumEvent());
		Assert.Empty(Notified());
	}

	[Fact]
	public void CountedProgressCarriesOverToTheNextStart()
	{
		// Runs without the Google Play start. Twenty-four glitter catches are saved, and one more
		// after Restart makes 25 and completes snax em.
		StartManagers();
		Play(X(24, () => new PoroCaughtEvent(true)));
		EndGameBehavior.instance.SetFinalSaveData(false);
		Restart();
		Play(new PoroCaughtEvent(true));
		Assert.True(Find("snax em and snag em").completed);
	}

	[Fact]
	public void SecretAchievementIsAvailableOnlyOnceCompleted()
	{
		StartManagers();
		SaveDataManager.instance.SetBool("AchievementsniperIsSecret", true);
		// The secret flag is read at load, hence the Restart. The count check shows sniper is the
		// only achievement hidden.
		Restart();
		BPRAchievement sniper = Find("sniper");
		Assert.DoesNotContain(sniper, AchievementsManager.availableAchievements);
		Assert.Equal(AchievementsManager.achievements.Count - 1, AchievementsManager.availableAchievements.Count);

		Play(new LevelStartedEvent(Enums.BackgroundAreas.Shurima), X(25, () => new PoroCaughtEvent(false)));

		Assert.Contains(sniper, AchievementsManager.availableAchievements);
	}

	[Fact]
	public void SortedListPutsThisGamesCompletionsFirstUntilTheFlagIsCleared()
	{
		StartManagers();
		AchievementsManager.newAchievementThisGame = false;
		List<BPRAchievement> all = AchievementsManager.achievements;
		// While the flag is down, sortedAchievements is the very same list instance.
		Assert.Same(all, AchievementsManager.sortedAchievements);
		BPRAchievement braum = Find("manly support"), staggering = Find("staggering");

		Play(new MinionsPunchedEvent(2), new DancedWithBraumEvent());

		List<BPRAchievement> sorted = AchievementsManager.sortedAchievements;
		// Completions of this game come first, braum before staggering, and the rest follow in
		// their original order, since Except keeps it.
		Assert.Equal(new[] { braum, staggering }.Concat(all.Except(new[] { braum, staggering })), sorted);
		AchievementsManager.newAchievementThisGame = false;
		// Clearing the flag also clears newlyComplete and brings the unsorted list back.
		Assert.False(braum.newlyComplete);
		Assert.Same(all, AchievementsManager.sortedAchievements);
	}

	[Fact]
	public void ResetDetachesTheOldAchievementsSoANewLoadCompletesOnce()
	{
		StartManagers();
		AchievementsManager.ResetAchievements();
		Assert.Null(AchievementsManager.achievements);
		AchievementsManager.LoadAchievements();

		Play(new DancedWithBraumEvent());

		// A single notification shows the achievements discarded by Reset no longer react to the
		// event.
		Assert.Single(Notified());
	}

	// The game's end reports progress made this game only when it is above the service's; a later game
	// without progress sends nothing.
	[Theory]
	[InlineData(0, false, 3)]
	[InlineData(5, false, 5)]
	[InlineData(0, true, 0)]
	public void EndOfGameReportsProgressThatIsAheadOfTheService(int l_serverSteps, bool l_laterGame, int l_expectedSteps)
	{
		StartSignedIn();
		GPAchievement service = new GPAchievement(100) { currentSteps = l_serverSteps };
		GooglePlayManager.instance.achievements[Find("as long as it takes").socialGamingID] = service;
		// With 300 catches, service steps of 0 become 3, and 5 is already ahead and stays. In the
		// later-game row the first end reports, the steps are put back to 0, and the second end
		// sends nothing.
		Play(X(300, () => new PoroCaughtEvent(false)));
		if(l_laterGame)
		{
			EndGameBehavior.instance.SetFinalSaveData(false);
			service.currentSteps = l_serverSteps;
		}

		EndGameBehavior.instance.SetFinalSaveData(false);

		Assert.Equal(l_expectedSteps, service.currentSteps);
		// Every end clears updatedThisGame on all achievements.
		Assert.DoesNotContain(AchievementsManager.achievements, a => a.updatedThisGame);
	}
}
