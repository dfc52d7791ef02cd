/*
 * These tests run the intro comic, the outro comic and the victory card on object trees built by
 * hand over the started managers. Part makes a named child and adds components to it by Type.
 * Intro and Outro build each comic inactive and switch it on only after its parts and behaviour
 * are attached. ShownNotifications runs frames while the notification card shows, and collects
 * each title once as its tween turns on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComicTests : EngineTest
{
	public ComicTests()
	{
		StartManagers();
		// The game screen's tutorial panel is not built here.
		TutorialSequenceBehavior.instance.gameObject.SetActive(false);
	}

	static GameObject Part(Transform parent, string name, params Type[] types)
	{
		GameObject part = Scenes.Make(name, parent);
		foreach(Type type in types)
		{
			// AddComponent<T> is generic, so the Type is bound with MakeGenericMethod and then
			// invoked on the part. Any UITweener that comes back is disabled, so the part starts
			// with its tween off.
			if(typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(part, null) is UITweener tween) tween.enabled = false;
		}
		return part;
	}

	static UISprite Intro(Enums.BasePlayableChampions champion, out GameObject button)
	{
		// Set before the comic activates, because this value picks the first panel: Thresh opens
		// on comic-intro-thresh and Blitz on comic-intro-1.
		IntroComicBehavior.championToShow = champion;
		GameObject comic = Scenes.Make("intro comic", null, false);
		UISprite panel = Part(comic.transform, "panel", typeof(UISprite)).GetComponent<UISprite>();
		comic.AddComponent<IntroComicBehavior>();
		button = Part(comic.transform, "button", typeof(IntroComicButtonBehavior));
		comic.SetActive(true);
		return panel;
	}

	static OutroComicBehavior Outro()
	{
		GameObject comic = Scenes.Make("outro comic", null, false);
		Part(comic.transform, "circle", typeof(TweenScale));
		Part(comic.transform, "panel", typeof(UISprite));
		OutroComicBehavior outro = comic.AddComponent<OutroComicBehavior>();
		// All five timings are cut to 0.1 s, so a full outro takes only a few 1/30 s frames. The
		// behaviour starts disabled so each test decides when it plays.
		outro.preCircleTime = outro.initialCircleScaleTime = outro.winkTime = outro.finalCircleScaleTime = outro.blackScreenTime = 0.1f;
		outro.enabled = false;
		comic.SetActive(true);
		return outro;
	}

	// Runs frames until the notifications are done; the titles shown.
	static List<string> ShownNotifications()
	{
		Transform card = GameObject.Find("notification complete card").transform;
		NotificationCardTweenBehavior tween = card.GetComponent<NotificationCardTweenBehavior>();
		List<string> titles = new List<string>();
		bool wasShowing = tween.enabled;
		// At least 3 frames always run, even if the notifications manager is already off. After
		// that, frames run while the manager is enabled, up to 2000.
		for(int i = 0; i < 2000 && (i < 3 || NotificationsManager.instance.enabled); i++)
		{
			Engine.Frame();
			// A title counts only on the frame the tween switches on, so a card held across many
			// frames adds one entry.
			if(tween.enabled && !wasShowing) titles.Add(card.Find("title").GetComponent<UILabel>().text);
			wasShowing = tween.enabled;
		}
		return titles;
	}

	[Fact]
	public void IntroComicButtonStepsThroughBlitzPanelsThenLoadsTheGame()
	{
		GameObject button;
		UISprite panel = Intro(Enums.BasePlayableChampions.Blitz, out button);
		List<string> shown = new List<string> { panel.spriteName };
		for(int i = 0; i < 7; i++)
		{
			button.SendMessage("OnPress", true);
			button.SendMessage("OnClick");
			shown.Add(panel.spriteName);
		}
		// The list starts with the opening panel, so eight names are expected. Five clicks step
		// from comic-intro-1 to comic-intro-6, and the last two leave comic-intro-6 in place.
		Assert.Equal(Enumerable.Range(1, 6).Select(i => "comic-intro-" + i).Concat(new[] { "comic-intro-6", "comic-intro-6" }), shown);
		// Each press plays the click sound, so seven presses give seven plays, including presses
		// on the last panel.
		Assert.Equal(7, SoundManager.Instance.played.Count(p => p.Key == Constants.instance.MENU_BUTTON_CLICK_SOUND));
		FramesUntil(() => Application.loadedLevel == Constants.instance.GAME_SCREEN_INDEX);
		Assert.True(SaveDataManager.instance.hasSeenIntroComic);
	}

	[Theory]
	[InlineData(Enums.BasePlayableChampions.Thresh, "comic-intro-thresh", 4, Enums.PopupType.None)]
	[InlineData(Enums.BasePlayableChampions.Blitz, "comic-intro-1", 2, Enums.PopupType.Options)]
	public void IntroComicEndSkipsTheGameOnlyForBlitzWhoSawTheTutorial(Enums.BasePlayableChampions champion, string firstPanel, int level, Enums.PopupType popup)
	{
		TutorialSequenceBehavior.instance.hasSeenTutorial = true;
		GameObject button;
		Assert.Equal(firstPanel, Intro(champion, out button).spriteName);
		// Six clicks pass the last panel. With the tutorial seen, Blitz returns to level 2 with
		// the Options popup, and Thresh goes on to level 4.
		for(int i = 0; i < 6; i++) button.SendMessage("OnClick");
		FramesUntil(() => Application.loadedLevel == level && !ScreenManager.instance.isChangingScreens);
		Assert.Equal(popup, PopupManager.instance.currentPopup);
		Assert.Equal(champion == Enums.BasePlayableChampions.Thresh, ChampionManager.instance.hasPlayedAsThresh);
	}

	[Theory]
	[InlineData(2500, Enums.SecondaryPopupType.ResultsScreenCallout)]
	[InlineData(2499, Enums.SecondaryPopupType.None)]
	public void OutroComicClosesOnTheResultsWithTheCalloutOnceWhenGoldCoversAnUpgrade(int gold, Enums.SecondaryPopupType callout)
	{
		CurrencyManager.instance.totalGold = gold;
		ChampionManager.instance.currentChampion = Enums.PlayableChampions.Nautilus;
		OutroComicBehavior outro = Outro();
		SoftPauseScript.softPaused = true;
		// Run 2 resets the expected callout to None. So 2500 gold shows the callout on the first
		// close only, and 2499 gold never shows it.
		for(int run = 0; run < 2; run++, callout = Enums.SecondaryPopupType.None)
		{
			outro.enabled = true;
			FramesUntil(() => !outro.enabled);
			Assert.Equal(Enums.PopupType.GameOver, PopupManager.instance.currentPopup);
			Assert.Equal(callout, PopupManager.instance.currentSecondaryPopup);
			PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.None;
		}
		Assert.Equal("comic-end-nautilus", outro.transform.Find("panel").GetComponent<UISprite>().spriteName);
		Transform circle = outro.transform.Find("circle");
		// At the end the circle sits at (-87, 84) and has shrunk below a scale of 0.01.
		Assert.Equal(new Vector3(-87f, 84f, 0f), circle.localPosition);
		Assert.True(circle.localScale.x < 0.01f);
	}

	[Theory]
	[InlineData(Enums.PlayableChampions.PiltoverBlitz, "StatisticNumTimesGameBeatenAsBlitz", "Thresh,Arcade Blitz,Infinite Mode,Golden Golem")]
	[InlineData(Enums.PlayableChampions.Thresh, "StatisticNumTimesGameBeatenAsThresh", "Nautilus,Still a Death Sentence")]
	[InlineData(Enums.PlayableChampions.Nautilus, "StatisticNumTimesGameBeatenAsNautilus", "Urf,From the Deep")]
	public void VictoryFlashCountsTheWinNotifiesUnlocksOnceSavesAndContinuesToTheOutro(Enums.PlayableChampions champion, string statistic, string unlocks)
	{
		ChampionManager.instance.currentChampion = champion;
		StartingGameInfoManager.isInfiniteMode = true;
		PlayerAnimationController player = Scenes.Make("player").AddComponent<PlayerAnimationController>();
		player.noMoreRunning = true;
		Scenes.Make("cameras").AddComponent<CameraManager>();
		OutroComicBehavior outro = Outro();
		Scenes.Make("popups").AddComponent<PopupCollection>().outroComicPopup = outro.gameObject;

		GameObject popup = Scenes.Make("victory", null, false);
		Part(Part(popup.transform, "overlay panel").transform, "sprite", typeof(MeshRenderer));
		GameObject continueButton = Part(popup.transform, "continue button", typeof(TweenPosition), typeof(VictoryContinueButtonBehavior));
		GameObject card = Part(Part(popup.transform, "card panel").transform, "card");
		foreach(string piece in new[] { "piece 1", "piece 2" }) Part(card.transform, piece, typeof(TweenPosition), typeof(MeshRenderer));
		Part(card.transform, "flavor", typeof(TweenPosition));
		Part(card.transform, "flourish", typeof(tk2dSprite), typeof(MeshRenderer), typeof(FadeInOrOutSpriteBehavior), typeof(tk2dSpriteAnimator));
		Part(card.transform, "flash", typeof(tk2dSprite), typeof(PunchEffectBackgroundFlashBehavior));
		VictoryCardBehavior victory = card.AddComponent<VictoryCardBehavior>();
		popup.SetActive(true);

		// On the second showing no notifications appear, because each unlock is announced only
		// once. The statistic still rises to 2 and is saved as its name, a tab, then the count.
		for(int showing = 1; showing <= 2; showing++)
		{
			victory.enabled = true;
			Frames(2);
			card.SendMessage("MakeFlash");
			Assert.Equal(showing == 1 ? unlocks : "", string.Join(",", ShownNotifications()));
			Assert.False(victory.enabled);
			// A second flash after the card has disabled itself adds no win: the statistic equals
			// the showing number, not twice it.
			card.SendMessage("MakeFlash");
			Assert.Equal(showing, StatisticsManager.GetStatistic(statistic));
			Assert.Contains(statistic + "\t" + showing, File.ReadAllText(Path.Combine(saveFolder, "savedata.txt")));
		}
		// Both flags were set before the showings, so this checks that the victory cleared them.
		Assert.False(StartingGameInfoManager.isInfiniteMode || player.noMoreRunning);

		continueButton.SendMessage("OnClick");
		Assert.Equal(Enums.PopupType.OutroComic, PopupManager.instance.currentPopup);
		FramesUntil(() => PopupManager.instance.currentPopup == Enums.PopupType.GameOver);
		// The next screen's soft updates run again: the score label follows the score.
		Application.LoadLevel(Constants.instance.TITLE_SCREEN_INDEX);
		UILabel score = Scenes.Make("score").AddComponent<UILabel>();
		score.gameObject.AddComponent<ScoreTextManager>().maxValue = 100;
		PoroManager.instance.numPorosCaught = 5;
		Frames(1);
		// With maxValue 100 and 5 poros caught, the label reads "5" after one frame on the title
		// screen.
		Assert.Equal("5", score.text);
	}
}
