using UnityEngine;
using Xunit;
using P = Enums.PopupType;
using S = Enums.SecondaryPopupType;

public class BackKeyTests : EngineTest
{
	ProgressWarningPopupButtonsBehavior warning;

	// The managers, then the screen's level with the warning panel.
	// The game screen's level is not built; only the screen manager hears of its load.
	void At(int screen)
	{
		Engine.RegisterLevel(screen, () => warning = Scenes.Make("Progress Warning Panel").AddComponent<ProgressWarningPopupButtonsBehavior>());
		StartManagers();
		if(screen == Constants.instance.GAME_SCREEN_INDEX)
			ScreenManager.instance.gameObject.SendMessage("OnLevelWasLoaded", screen);
		else
			Application.LoadLevel(screen);
	}

	static void Back()
	{
		Engine.keysUp.Add(KeyCode.Escape);
		Engine.Frame();
	}

	// Secondary popups first, then popups, then the screen. Screens: 0 preloader, 1 intro comic, 2 title, 3 setup, 4 game.
	[Theory]
	[InlineData(0, P.None, S.None, P.None, S.None, false, false)]
	[InlineData(4, P.None, S.None, P.Pause, S.None, false, false)]
	[InlineData(4, P.Pause, S.None, P.None, S.None, false, false)]
	[InlineData(4, P.GameOver, S.None, P.GameOver, S.None, true, false)]
	[InlineData(2, P.Options, S.None, P.None, S.None, false, false)]
	[InlineData(4, P.Victory, S.None, P.Victory, S.None, false, false)]
	[InlineData(2, P.Options, S.LeaderboardsScreen, P.Options, S.None, false, false)]
	[InlineData(2, P.Options, S.LegalPanel, P.Options, S.LegalPanel, false, false)]
	[InlineData(2, P.None, S.ConfirmMessage, P.None, S.None, false, false)]
	[InlineData(0, P.None, S.ConfirmMessage, P.None, S.ConfirmMessage, false, true)]
	public void BackKeyOnEachScreenAndPopup(int screen, P popup, S secondary, P popupAfter, S secondaryAfter, bool changesScreen, bool quits)
	{
		At(screen);
		PopupManager.instance.currentPopup = popup;
		PopupManager.instance.currentSecondaryPopup = secondary;
		Back();
		Assert.Equal(popupAfter, PopupManager.instance.currentPopup);
		Assert.Equal(secondaryAfter, PopupManager.instance.currentSecondaryPopup);
		Assert.Equal(changesScreen, ScreenManager.instance.isChangingScreens);
		Assert.Equal(quits, Engine.quitCalled);
		Assert.Equal(popupAfter == P.Pause, SoftPauseScript.softPaused);
		if(changesScreen)
		{
			FramesUntil(() => Application.loadedLevel == Constants.instance.TITLE_SCREEN_INDEX);
		}
	}

	// On the setup screen a shown map closes first; the next press goes back to the title screen.
	[Fact]
	public void BackKeyClosesTheSetupMapBeforeLeaving()
	{
		At(Constants.instance.SETUP_SCREEN_INDEX);
		SetupScreenWindowManager.showMap = true;
		Back();
		Assert.False(SetupScreenWindowManager.showMap || ScreenManager.instance.isChangingScreens);
		Back();
		Assert.True(ScreenManager.instance.isChangingScreens);
	}

	// Title screen: back asks; back again (or no) closes the warning and lets go of it; yes quits.
	[Fact]
	public void BackKeyOnTheTitleScreenWarnsBeforeQuitting()
	{
		At(Constants.instance.TITLE_SCREEN_INDEX);
		Back();
		Back();
		Assert.Equal(S.None, PopupManager.instance.currentSecondaryPopup);
		warning.YesButtonClicked();
		Assert.False(Engine.quitCalled);
		Back();
		Assert.Equal(S.LoseProgressWarning, PopupManager.instance.currentSecondaryPopup);
		Scenes.Make("yes", warning.transform).AddComponent<ProgressWarningPopupYesButtonBehavior>().gameObject.SendMessage("OnClick");
		Assert.True(Engine.quitCalled);
	}

	// The message popup's OK button clicks on press and closes the message.
	[Fact]
	public void ConfirmMessageOkClosesTheMessage()
	{
		At(Constants.instance.TITLE_SCREEN_INDEX);
		PopupManager.instance.currentSecondaryPopup = S.ConfirmMessage;
		GameObject ok = Scenes.Make("ok");
		ok.AddComponent<ConfirmMessageSecondaryPopupOKButtonBehavior>();
		ok.SendMessage("OnPress", true);
		Assert.Contains(SoundManager.Instance.played, s => s.Key == Constants.instance.MENU_BUTTON_CLICK_SOUND);
		ok.SendMessage("OnClick");
		Assert.Equal(S.None, PopupManager.instance.currentSecondaryPopup);
	}
}
