using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	/// <summary>
	/// The tutorial's panels under "Touch Control Panel" (a fast TweenAlpha on each node, a UILabel on each
	/// "text"), the "ready go" label and one intro poro; then the tutorial is enabled as the game does.
	/// </summary>
	TutorialSequenceBehavior Tutorial(float minimumTime)
	{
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
		GameObject poro = Scenes.Make("poro");
		poro.AddComponent<RunAlongTrackBehavior>().enabled = false;
		Scenes.Make("intro").AddComponent<IntroSequencePoroBehavior>().poros = new[] { poro };

		TutorialSequenceBehavior tutorial = TutorialSequenceBehavior.instance;
		tutorial.minimumTutorialTime = minimumTime;
		tutorial.timeToDisplayEnd = tutorial.timeToDisplayReady = tutorial.timeToDisplayGo = tutorial.timeAfterTutorialToStart = 0.1f;
		tutorial.enabled = true;
		return tutorial;
	}

	[Fact]
	public void TutorialRunsFromTheMoveStageToGoAndStartsTheGame()
	{
		TutorialSequenceBehavior tutorial = Tutorial(0.1f);
		Assert.False(ControlsManager.canGrab);
		tutorial.hasMoved = true;
		FramesUntil(() => tutorial.hasShownLeft);
		tutorial.hasMovedBack = true;
		FramesUntil(() => tutorial.hasShownLeft2);
		// The bump stage's fade-in sets the intro poros running.
		FramesUntil(() => GameObject.Find("poro").GetComponent<RunAlongTrackBehavior>().enabled);
		tutorial.numBumps = 2;
		FramesUntil(() => tutorial.hasShownMiddle);
		Assert.True(ControlsManager.canGrab);
		tutorial.numGrabs = 2;
		FramesUntil(() => IntroSequencePoroBehavior.instance.enabled);
		Assert.Equal("Go!", GameObject.Find("ready go label").GetComponent<UILabel>().text);
		Assert.True(SaveDataManager.instance.GetBool(Constants.instance.HAS_SEEN_TUTORIAL_KEY, false));
	}

	[Theory]
	[InlineData(false, 0.1f)]  // no move
	[InlineData(true, 5f)]     // moved, but the stage shows for its minimum time first
	public void MoveStageWaitsForTheMoveAndItsMinimumTime(bool moved, float minimumTime)
	{
		TutorialSequenceBehavior tutorial = Tutorial(minimumTime);
		tutorial.hasMoved = moved;
		Frames(60);
		Assert.False(tutorial.hasShownLeft);
	}
}
