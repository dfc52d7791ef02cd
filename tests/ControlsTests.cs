using System.Linq;
using UnityEngine;
using Xunit;

// The game screen's objects that the controls, tutorial and hit scripts look up: the managers, the UI
// camera at z -10, lanes 0-5 at y = lane - 3 and the player on lane 3 (y 0).
public abstract class GameTest : EngineTest
{
	protected readonly GameObject player;
	protected UISprite upperArrow;

	protected GameTest()
	{
		StartManagers();
		Scenes.Make("Camera", Scenes.Make("UI Root").transform).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		GameObject game = Scenes.Make("game");
		game.AddComponent<LaneManager>().lanes = Enumerable.Range(0, 6).Select(i => Scenes.Make("lane " + i)).ToArray();
		for(int i = 0; i < 6; i++)
		{
			LaneManager.instance.lanes[i].transform.position = new Vector3(0, i - 3, 0);
		}
		game.AddComponent<SpeedManager>();
		game.AddComponent<CameraManager>();
		game.AddComponent<BossManager>();
		player = Scenes.Make("player");
		player.AddComponent<PlayerMovementBehavior>();
		player.AddComponent<MoveToLaneBehavior>().enabled = false;
		player.AddComponent<tk2dSpriteAnimator>();
		player.AddComponent<PlayerAnimationController>();
		player.AddComponent<FullSlowPlayerBehavior>();
		player.AddComponent<DeadlyVenomBehavior>();
	}

	// Both lane arrows at the given alpha under the manager, disabled as in the scene.
	protected ControlArrowManager Arrows(float alpha)
	{
		GameObject root = Scenes.Make("arrows");
		Transform panels = Scenes.Make("web panels", root.transform).transform;
		foreach(string panel in new[] { "upper", "lower" })
		{
			GameObject arrow = Scenes.Make("arrow", Scenes.Make(panel + " left panel", panels).transform);
			arrow.AddComponent<UISprite>().alpha = alpha;
			arrow.AddComponent<FadeInOrOutSpriteBehavior>();
			upperArrow = upperArrow ?? arrow.GetComponent<UISprite>();
		}
		ControlArrowManager arrows = root.AddComponent<ControlArrowManager>();
		arrows.timeToShowOnNoInput = arrows.timeToHideOnInput = 1f;
		arrows.fadeInTime = arrows.fadeOutTime = 0.5f;
		return arrows;
	}

	// A box of the screen's height, by default over the whole screen.
	protected static GameObject Area(string name, float x = 0f, float width = 20f)
	{
		GameObject area = Scenes.Make(name);
		area.transform.position = new Vector3(x, 0, 0);
		area.AddComponent<BoxCollider>().size = new Vector3(width, 20, 1);
		return area;
	}

	// The lane press script on a box, telling up from down by where the press is.
	protected static void Hemisphere(float x = 0f, float width = 20f)
	{
		PressingHemisphereClickScript press = Scenes.Make("press", Area("hemisphere", x, width).transform).AddComponent<PressingHemisphereClickScript>();
		press.layerMask = -1;
		press.determineIsUpFromPosition = true;
	}

	// Holds the mouse at (x, y) for a frame, then releases it for a frame.
	protected static void Press(float y, float x = 100f)
	{
		Engine.mousePosition = new Vector3(x, y, 0);
		Engine.mouseButtons[0] = true;
		Frames(1);
		Engine.mouseButtons[0] = false;
		Frames(1);
	}
}

public class ControlsTests : GameTest
{

	[Fact]
	public void ArrowsFadeInAfterTheIdleTimeAndOutAfterTheInputCountdown()
	{
		SaveDataManager.instance.SetInt("StatisticNumSingedVictories", 1);
		Arrows(0f).enabled = true;
		Frames(27);
		Assert.Equal(0f, upperArrow.alpha);
		Frames(30);
		Assert.Equal(1f, upperArrow.alpha);
		ControlArrowManager.instance.StartFadeoutCountdown();
		Frames(27);
		Assert.Equal(1f, upperArrow.alpha);
		Frames(30);
		Assert.Equal(0f, upperArrow.alpha);
	}

	[Theory]
	[InlineData(3, true, 0, 0f)]   // a forced lane holds the idle timer
	[InlineData(0, false, 0, 0f)]  // so does lost control
	[InlineData(6, true, 0, 1f)]   // a lane outside 1..5 is no forced lane
	[InlineData(0, true, 20, 0f)]  // input on hidden arrows restarts the idle time
	public void IdleTimerRunsOnlyUntouchedWithControlAndNoForcedLane(int forcedLane, bool canControl, int inputAtFrame, float alpha)
	{
		SaveDataManager.instance.SetInt("StatisticNumSingedVictories", 1);
		Arrows(0f).enabled = true;
		ControlsManager.forcedLane = forcedLane;
		ControlsManager.canControl = canControl;
		Frames(inputAtFrame);
		ControlArrowManager.instance.StartFadeoutCountdown();
		Frames(48 - inputAtFrame);
		Assert.Equal(alpha, upperArrow.alpha);
	}

	[Fact]
	public void PressAboveThePlayerMovesItOneLaneUpAndBelowOneDown()
	{
		Arrows(1f);
		Hemisphere();
		Press(470);
		Assert.Equal(1f, player.transform.position.y);
		Assert.Equal("gamescreen-arrow-up-selected", upperArrow.spriteName);
		Press(170);
		Assert.Equal(0f, player.transform.position.y);
	}

	[Theory]
	[InlineData(0f, 0, "gamescreen-arrow-up-selected")]  // at a standstill the arrow still lights
	[InlineData(1f, 3, null)]                             // a forced lane ignores the press
	public void PressMovesNoOneWhenStoppedOrOnAForcedLane(float speed, int forcedLane, string upperSprite)
	{
		Arrows(1f);
		Hemisphere();
		SpeedManager.instance.runSpeed = speed;
		ControlsManager.forcedLane = forcedLane;
		Press(470);
		Assert.Equal(0f, player.transform.position.y);
		Assert.Equal(upperSprite, upperArrow.spriteName);
	}

	[Theory]
	[InlineData(470, 1f)]
	[InlineData(170, -1f)]
	[InlineData(319, 0f)]  // within the deadzone
	public void MoveOnPressStepsTowardThePress(float screenY, float y)
	{
		Area("move area").AddComponent<MoveOnPress>();
		Press(screenY);
		Assert.Equal(y, player.transform.position.y);
	}

	[Theory]
	[InlineData(true, 2)]
	[InlineData(false, 0)]  // a press made while grabbing is barred still counts, so holding it never grabs
	public void GrabButtonPlaysTheGrabOncePerPress(bool canGrabAtPress, int grabs)
	{
		Scenes.Make("button", Area("grab area").transform).AddComponent<GrabHemisphereClickScript>().layerMask = -1;
		int played = 0;
		player.GetComponent<tk2dSpriteAnimator>().AnimationCompleted += (a, clip) => played += clip.name == "grab" ? 1 : 0;
		for(int i = 0; i < 2; i++)
		{
			ControlsManager.canGrab = canGrabAtPress;
			Engine.mouseButtons[0] = true;
			Frames(1);
			ControlsManager.canGrab = true;
			Frames(2);
			Engine.mouseButtons[0] = false;
			Frames(1);
		}
		Assert.Equal(grabs, played);
	}

	[Theory]
	[InlineData(0, false, 115f)]
	[InlineData(0, true, 141.61329f)]
	[InlineData(1, false, 0f)]  // a finger down leaves the box where it is
	public void HitBoxFollowsThePlayersFeetOrHeadWhileNoFingerIsDown(int touches, bool head, float y)
	{
		player.transform.position = new Vector3(0, 1, 0);
		Scenes.Make("hit box").AddComponent<AdjustMovementHitBoxPositionBehavior>().goToHead = head;
		Engine.touchCount = touches;
		Frames(1);
		Assert.Equal(y, GameObject.Find("hit box").transform.localPosition.y, 3);
	}
}
