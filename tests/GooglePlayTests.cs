/*
 * These tests check which social gaming manager the start creates, using the GooglePlayManager
 * double. Account sets the platform to Android and fills the double with a player and
 * achievements. StartGame then enables the preloader's manager script and runs one frame for
 * sign-in. Account must run before StartGame, since sign-in and achievement loading read the
 * account on that frame. Other platforms get a manager that reports no service and ignores the
 * board.
 */
using UnityEngine;
using Xunit;

public class GooglePlayTests : EngineTest
{
	/// <summary>
	/// Leaderboard id that the tests use with SetScore and GetLeaderBoard.
	/// </summary>
	public const string Board = "infinite mode";

	// An Android device whose Google Play account holds "std", "inc" (3 of 10) and the player "me".
	internal static GooglePlayManager Account(bool connects = true, bool withPlayer = true, bool withAchievements = true)
	{
		Engine.platform = RuntimePlatform.Android;
		GooglePlayConnection.connectSucceeds = connects;
		GooglePlayManager gp = GooglePlayManager.instance;
		if(withAchievements)
		{
			gp.achievements["std"] = new GPAchievement();
			// An incremental achievement with 10 steps, 3 of them done, which the manager reports
			// as 30%.
			gp.achievements["inc"] = new GPAchievement(10) { currentSteps = 3 };
		}
		if(withPlayer)
		{
			gp.player = new GooglePlayerTemplate("me", "Me");
		}
		return gp;
	}

	// The start past the expansion check: managers, then sign-in on the next frame.
	internal static void StartGame()
	{
		StartManagers();
		GameObject.Find("preloader").GetComponent<CreateUniversalManagersScript>().enabled = true;
		Frames(1);
	}

	[Fact]
	public void StartOnAndroidSignsInLoadsAchievementsAndTakesTheHigherBoardScore()
	{
		// The board holds 70 and the local high score is 0, so the start takes 70 as the high
		// score.
		Account().SetScore(Board, "me", 70);
		StartGame();
		BPRGooglePlayManager social = Assert.IsType<BPRGooglePlayManager>(SocialGamingManager.instance);
		Assert.True(social.IsUserAuthenticated() && social.isDoneLoading && !social.failedToLoad);
		Assert.Equal(70, PoroManager.instance.highScore);
		Assert.Equal(30f, social.GetAchievementProgress("inc"), 3);
	}

	[Theory]
	[InlineData(0, 0, false, 10f, 100f)]   // standard: any added progress unlocks
	[InlineData(0, 0, true, 99f, 0f)]      // standard: reported below 100 stays locked
	[InlineData(4, 0, false, 37.2f, 50f)]  // 37.2% rounds up to 38% -> 1.52 -> 2 of 4 steps
	public void ProgressConvertsBetweenPercentAndSteps(int totalSteps, int currentSteps, bool report, float amount, float expected)
	{
		Account().achievements["a"] = new GPAchievement(totalSteps) { currentSteps = currentSteps };
		StartGame();
		SocialGamingManager social = SocialGamingManager.instance;
		// Adding any amount to a standard achievement unlocks it. Reporting unlocks it only at
		// 100, so 99 stays locked.
		if(report) social.ReportAchievementProgress("a", amount); else social.AddAchievementProgress("a", amount);
		Assert.Equal(expected, social.GetAchievementProgress("a"), 3);
		Assert.Equal(expected == 100f, social.IsAchievementComplete("a"));
		// Nothing is sent for an unlocked achievement, which reports true.
		Assert.Equal(expected == 100f, social.ReportAchievementProgress("a", 0f));
	}

	[Theory]
	[InlineData(80, 50, 80)] // local higher: submitted
	[InlineData(40, 0, 40)]  // no board entry: submitted
	[InlineData(0, 0, 0)]    // nothing to submit
	public void FriendScoreSyncSubmitsAHigherLocalHighScore(int local, int board, int expected)
	{
		GooglePlayManager gp = Account();
		StartGame();
		// Only a positive value makes a board entry, so the 0 row leaves the board empty.
		if(board > 0) gp.SetScore(Board, "me", board);
		PoroManager.instance.highScore = local;
		bool? finished = null;
		SocialGamingManager.instance.OnFriendScoresFinished += s => finished = s;
		SocialGamingManager.instance.SetUpFriendScores(0);
		// The callback has already run with true when SetUpFriendScores returns.
		Assert.True(finished);
		Assert.Equal(expected, PoroManager.instance.highScore);
		GPScore mine = gp.GetLeaderBoard(Board).GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS);
		// A missing entry counts as 0, which matches the row with nothing to submit.
		Assert.Equal(expected, mine == null ? 0 : mine.score);
	}

	[Theory]
	[InlineData(false, true)] // sign-in refused
	[InlineData(true, false)] // signed in, but the account has no achievements
	public void FailedStartIsDoneAndFailed(bool connects, bool withAchievements)
	{
		Account(connects, true, withAchievements);
		StartGame();
		SocialGamingManager social = SocialGamingManager.instance;
		Assert.True(social.isDoneLoading && social.failedToLoad);
		// Loading fails in both rows, but sign-in still reports success when the connection was
		// made.
		Assert.Equal(connects, social.IsUserAuthenticated());
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer, typeof(DummySocialGamingManager))]
	[InlineData(RuntimePlatform.IPhonePlayer, typeof(BPRGameCenterManager))]
	public void OtherPlatformsGetAManagerWithNoService(RuntimePlatform platform, System.Type type)
	{
		GooglePlayManager gp = Account();
		gp.SetScore(Board, "me", 70);
		// The platform changes only after the account is filled, so only the manager's choice
		// differs. The high score staying 0 shows the board's 70 was never read.
		Engine.platform = platform;
		StartGame();
		SocialGamingManager social = SocialGamingManager.instance;
		Assert.IsType(type, social);
		Assert.True(social.isDoneLoading && social.failedToLoad);
		Assert.False(social.IsAvailable() || social.IsUserAuthenticated() || social.AddAchievementProgress("std", 100f));
		Assert.Null(social.GetAchievement("std"));
		Assert.Equal(0, PoroManager.instance.highScore);
	}
}
