using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	GameObject[] poros;
	LivesUIManager lives;

	// Loads the game screen: the tutorial's panels, four intro poros, the lives, the arrows, the lane press
	// area left and the grab button right.
	TutorialSequenceBehavior LoadGameScreen()
	{
		Engine.RegisterLevel(Constants.instance.GAME_SCREEN_INDEX, () =>
		{
			upperArrow = null;
			Arrows(0f);
			Transform root = Scenes.Make("Touch Control Panel").transform;
			string left = "control scheme pressing hemispheres: left panel/";
			foreach(string path in new[] { left + "tutorial label/text", left + "thumb 1", left + "thumb 2", left + "tutorial label 2/text",
				"middle tutorial panel/tutorial label/text", "right panel/right hemisphere", "right panel/thumb", "right panel/ripple",
				"right panel/tutorial label/text", "end tutorial panel/tutorial label" })
			{
				Transform node = root;
				foreach(string name in path.Split('/'))
				{
					Transform child = node.Find(name);
					if(child == null)
					{
						GameObject made = Scenes.Make(name, node);
						if(name == "text")
							made.AddComponent<UILabel>();
						else
						{
							TweenAlpha tween = made.AddComponent<TweenAlpha>();
							tween.enabled = false;
							tween.duration = 0.1f;
						}
						if(name.StartsWith("thumb "))
							made.AddComponent<TutorialLeftThumbBehavior>();
						if(name == "thumb")
							made.AddComponent<TutorialRightThumbBehavior>();
						child = made.transform;
					}
					node = child;
				}
			}
			GameObject ready = Scenes.Make("ready go label");
			ready.AddComponent<UILabel>();
			ready.AddComponent<TweenScale>().enabled = false;
			ready.AddComponent<TweenAlpha>().enabled = false;
			ready.AddComponent<BlinkBehavior>();
			poros = Enumerable.Range(0, 4).Select(i => Scenes.Make("poro " + i)).ToArray();
			poros.ToList().ForEach(p => p.AddComponent<RunAlongTrackBehavior>().enabled = false);
			Scenes.Make("intro").AddComponent<IntroSequencePoroBehavior>().poros = poros;
			lives = HudTests.LivesUnit();
			Hemisphere(-3f, 4f);
			Scenes.Make("button", Area("grab area", 3f, 4f).transform).AddComponent<GrabHemisphereClickScript>().layerMask = -1;
		});
		foreach(string kept in new[] { "UI Root", "game", "player" })
		{
			Object.DontDestroyOnLoad(GameObject.Find(kept));
		}
		TutorialSequenceBehavior tutorial = TutorialSequenceBehavior.instance;
		tutorial.minimumTutorialTime = 0.5f;
		tutorial.timeToDisplayEnd = tutorial.timeToDisplayReady = tutorial.timeToDisplayGo = tutorial.timeAfterTutorialToStart = 0.1f;
		Application.LoadLevel(Constants.instance.GAME_SCREEN_INDEX);
		return tutorial;
	}

	bool PorosRun(int count)
	{
		return poros.Count(p => p.GetComponent<RunAlongTrackBehavior>().enabled) == count;
	}

	[Fact]
	public void NewPlayerPassesEachStageByPlayingThenTheNextGameStartsWithoutIt()
	{
		TutorialSequenceBehavior tutorial = LoadGameScreen();
		Assert.True(tutorial.enabled);
		Assert.False(ControlsManager.canGrab);
		Assert.Equal(2f, GameObject.Find("tutorialMarker(Clone)").transform.position.y);
		Press(470);
		Press(470);
		// On the first marker's lane, the stage still shows for its minimum time.
		Assert.Equal(2f, player.transform.position.y);
		Assert.False(tutorial.hasShownLeft);
		FramesUntil(() => tutorial.hasShownLeft);
		// The next stage waits for the move back.
		Frames(30);
		Assert.False(tutorial.hasShownLeft2);
		for(int i = 0; i < 3; i++)
		{
			Press(170);
		}
		FramesUntil(() => tutorial.hasShownLeft2);
		// The bump stage's fade-in sets the intro poros running; two meet the player.
		FramesUntil(() => PorosRun(4));
		Collider bumpBox = Scenes.Make("bump hit box", player.transform).AddComponent<BoxCollider>();
		poros[0].SendMessage("OnTriggerEnter", bumpBox);
		poros[1].SendMessage("OnTriggerEnter", bumpBox);
		FramesUntil(() => tutorial.hasShownMiddle);
		Assert.True(ControlsManager.canGrab);
		Press(320, 800);
		Press(320, 800);
		FramesUntil(() => IntroSequencePoroBehavior.instance.enabled);
		Assert.Equal("Go!", GameObject.Find("ready go label").GetComponent<UILabel>().text);
		Assert.True(SaveDataManager.instance.GetBool(Constants.instance.HAS_SEEN_TUTORIAL_KEY, false));
		// A grab after the tutorial counts for nothing.
		Press(320, 800);
		Assert.Equal(2, tutorial.numGrabs);

		// The next game: no tutorial, the intro poros run at once, the lives are set up and, before the first
		// Singed victory, the arrows fade in and stay.
		LoadGameScreen();
		Assert.False(tutorial.enabled);
		Assert.True(PorosRun(4));
		Assert.Equal("FFF--", HudTests.Shown(lives));
		Frames(20);
		Assert.Equal(1f, upperArrow.alpha);
		ControlArrowManager.instance.StartFadeoutCountdown();
		Frames(60);
		Assert.Equal(1f, upperArrow.alpha);
	}
}
