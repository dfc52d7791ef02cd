using System.IO;
using UnityEngine;
using Xunit;

public class BootTests : EngineTest
{
	void AndroidWithStorage()
	{
		Engine.platform = RuntimePlatform.Android;
		GooglePlayDownloader.expansionFolder = Path.Combine(saveFolder, "obb");
	}

	internal static bool OnTitle() { return Application.loadedLevel == Constants.instance.TITLE_SCREEN_INDEX && !ScreenManager.instance.isChangingScreens; }

	static void Click(string path) { GameObject.Find("popups").transform.Find(path).gameObject.SendMessage("OnClick"); }

	[Fact]
	public void PreloaderReachesTheTitleScreenWithTheDummyServiceOffAndroid()
	{
		Scenes.Start();
		// The loading bar follows the preloader's progress before the title screen's load begins.
		UIProgressBar bar = GameObject.Find("progress bar").GetComponent<UIProgressBar>();
		FramesUntil(() => bar.value > 0.2f);
		Assert.False(ScreenManager.instance.isChangingScreens);
		FramesUntil(OnTitle);
		Assert.IsType<DummySocialGamingManager>(SocialGamingManager.instance);
		Assert.NotEmpty(AchievementsManager.achievements);
	}

	// Android without the main file: the boot asks, and goes on once yes has fetched it and the game has focus.
	[Fact]
	public void AndroidBootChecksTheExpansionFile()
	{
		AndroidWithStorage();
		Scenes.Start();
		Frames(60);
		Assert.Equal(Enums.SecondaryPopupType.ConfirmDialogue, PopupManager.instance.currentSecondaryPopup);
		Assert.True(PopupCollection.instance.confirmDialoguePopup.activeSelf);
		Assert.Equal(Constants.instance.PRELOADER_SCREEN_INDEX, Application.loadedLevel);
		Assert.False(ScreenManager.instance.isChangingScreens);
		Click("Progress Warning Panel/yes button");
		Assert.NotNull(GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.expansionFolder));
		Engine.Focus(true);
		Assert.Equal(Enums.SecondaryPopupType.None, PopupManager.instance.currentSecondaryPopup);
		FramesUntil(OnTitle);
		Assert.False(Engine.quitCalled);
	}

	// Without the file "no" quits, and so does a download that left no file.
	[Theory, InlineData("no button"), InlineData("yes button")]
	public void AndroidBootQuitsWithoutTheExpansionFile(string button)
	{
		AndroidWithStorage();
		Scenes.Start();
		Frames(3);
		Click("Progress Warning Panel/" + button);
		if(button == "yes button")
		{
			Assert.False(Engine.quitCalled);
			File.Delete(GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.expansionFolder));
			Engine.Focus(true);
		}
		Assert.True(Engine.quitCalled);
	}

	[Fact]
	public void AndroidBootWithoutStorageShowsTheMessageAndWaits()
	{
		Engine.platform = RuntimePlatform.Android;
		Scenes.Start();
		Frames(60);
		Assert.Equal(Enums.SecondaryPopupType.ConfirmMessage, PopupManager.instance.currentSecondaryPopup);
		Assert.Equal(Localization.Get("no external storage"), PopupCollection.instance.confirmMessagePopup.transform.Find("text").GetComponent<UILabel>().text);
		Assert.NotEqual("no external storage", Localization.Get("no external storage"));
		Assert.Equal(Constants.instance.PRELOADER_SCREEN_INDEX, Application.loadedLevel);
	}

	// Signed in: local progress is pushed up; what the server has unlocked is only flagged done locally,
	// past the server's own count of achievements too.
	[Fact]
	public void AndroidBootSyncsAchievementsBothWays()
	{
		AndroidWithStorage();
		GooglePlayDownloader.FetchOBB();
		GooglePlayConnection.connectSucceeds = true;
		GooglePlayManager gp = GooglePlayManager.instance;
		gp.player = new GooglePlayerTemplate("me", "Me");
		Scenes.Start();
		BPRAchievement up = AchievementsManager.achievements[0], down = AchievementsManager.achievements[2];
		gp.achievements[up.socialGamingID] = new GPAchievement();
		gp.achievements[down.socialGamingID] = new GPAchievement { state = GPAchievementState.STATE_UNLOCKED };
		up.completed = true;
		FramesUntil(OnTitle);
		Assert.IsType<BPRGooglePlayManager>(SocialGamingManager.instance);
		Assert.Equal(GPAchievementState.STATE_UNLOCKED, gp.achievements[up.socialGamingID].state);
		Assert.True(down.completed);
		Assert.False(down.newlyComplete);
	}
}
