/*
 * Plays the splash, preloader and door transitions frame by frame and checks panel states, sprite
 * alpha and the loaded level at each point. The doors test runs the full scene start and waits for
 * the title before it asks ScreenManager for a change.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : EngineTest
{
	static Constants C { get { return Constants.instance; } }

	// Simplified Chinese shows the next panel too, fading the first out over it.
	[Theory, InlineData("en_US", false), InlineData("zh_CN", true)]
	public void SplashPanelsShowInTurnByLanguage(string language, bool second)
	{
		StartManagers();
		OptionsManager.language = language;
		GameObject splash = Scenes.Make("splash");
		UIPanel[] panels = { Scenes.Make("a", splash.transform).AddComponent<UIPanel>(), Scenes.Make("b", splash.transform).AddComponent<UIPanel>() };
		SplashScreenTransitionBehavior s = splash.AddComponent<SplashScreenTransitionBehavior>();
		s.splashScreenPanels = panels;
		Frames(20);
		// After 20 frames only the first panel shows and the sequence is still running.
		Assert.True(panels[0].enabled && !panels[1].enabled && !s.isComplete);
		// Stops at whichever comes first, so English finishes without ever enabling the second
		// panel.
		FramesUntil(() => s.isComplete || panels[1].enabled);
		Assert.Equal(second, panels[1].enabled);
		if(second)
		{
			Frames(8);
			// Eight frames after the second panel appears, the first panel is part way through its
			// fade.
			Assert.InRange(panels[0].alpha, 0.1f, 0.9f);
			Assert.False(s.isComplete);
			FramesUntil(() => s.isComplete);
			Assert.False(panels[0].enabled);
		}
	}

	// The logo starts shown, holds, fades out, and then the title screen loads without the doors.
	[Fact]
	public void PreloaderLogoHoldsFadesOutThenOpensTheTitleScreen()
	{
		StartManagers();
		GameObject logo = Scenes.Make("logo");
		UISprite logoSprite = Scenes.Make("riot logo", logo.transform).AddComponent<UISprite>();
		logoSprite.gameObject.AddComponent<FadeInOrOutSpriteBehavior>();
		PreloaderLogoAnimationsBehavior p = logo.AddComponent<PreloaderLogoAnimationsBehavior>();
		p.timeToStayOnRiot = p.timeToFadeRiotOut = 0.5f;
		p.timeToWaitToChangeScreens = 0.2f;
		// At 30 frames per second, 10 frames fall inside the 0.5 s hold, so alpha is still 1; 25
		// frames fall inside the following 0.5 s fade.
		Frames(10);
		Assert.Equal(1f, logoSprite.alpha);
		Frames(15);
		Assert.InRange(logoSprite.alpha, 0.05f, 0.95f);
		Assert.Equal(C.PRELOADER_SCREEN_INDEX, Application.loadedLevel);
		FramesUntil(BootTests.OnTitle);
		Assert.Equal(0f, logoSprite.alpha);
		Assert.False(p.enabled);
	}

	[Fact]
	public void DoorsCloseLoadTheSetupScreenShowItsQueuedPopupAndOpen()
	{
		Scenes.Start();
		FramesUntil(BootTests.OnTitle);
		ScreenManager screens = ScreenManager.instance;
		ScreenTransitionManager doors = screens.transitionManager;
		screens.popupToStartNextScreenOn = Enums.PopupType.SetupSelectChampion;
		screens.ChangeScreen(C.SETUP_SCREEN_INDEX, true, true);
		screens.ChangeScreen(C.GAME_SCREEN_INDEX, true, true); // ignored while a change is under way
		// While the doors close the title screen is still loaded; the setup screen loads only
		// afterwards.
		FramesUntil(() => doors.doorsAreClosed);
		Assert.Equal(C.TITLE_SCREEN_INDEX, Application.loadedLevel);
		FramesUntil(() => Application.loadedLevel != C.TITLE_SCREEN_INDEX);
		Assert.Equal(C.SETUP_SCREEN_INDEX, Application.loadedLevel);
		// The doors' collider stays on for as long as the change runs.
		Assert.True(screens.isChangingScreens && doors.GetComponent<BoxCollider>().enabled);
		FramesUntil(() => !screens.isChangingScreens);
		Assert.False(doors.doorsAreClosed || doors.GetComponent<BoxCollider>().enabled);
		Assert.Equal(Enums.PopupType.SetupSelectChampion, PopupManager.instance.currentPopup);
		Assert.True(PopupCollection.instance.selectChampionPopup.activeSelf);
		Assert.False(PopupCollection.instance.selectItemPopup.activeSelf);
		// The queued popup is shown on the new screen and then cleared.
		Assert.Equal(Enums.PopupType.None, screens.popupToStartNextScreenOn);
		Assert.Equal(C.TITLE_SCREEN_INDEX, screens.previousLevelIndex);
	}
}
