/*
 * Drives the collision behaviours of traps and boss attacks by sending OnTriggerEnter or
 * OnTriggerStay with a collider whose name marks what was hit, then checks stuns, slows, venom
 * stacks, transforms and tosses. Listen sets the current boss and then registers a listener for
 * HitByBossAttackEvent, so each case can compare the event's boss with its own. Frames advances
 * the game so that queued events and pooled effects settle before the asserts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HitTests : GameTest
{
	// The bosses of the HitByBossAttackEvents delivered.
	class BossHits : IEventListener
	{
		/// <summary>
		/// Filled in delivery order; the tests compare it with a one-element array, so a second
		/// event for the same hit would fail them.
		/// </summary>
		public List<Enums.BossType> bosses = new List<Enums.BossType>();
		/// <summary>
		/// The cast is unchecked, so the listener must only be registered for HitByBossAttackEvent.
		/// </summary>
		public bool HandleEvent(IEvent evt) { bosses.Add(((HitByBossAttackEvent)evt).boss); return true; }
	}

	static BossHits Listen(Enums.BossType boss)
	{
		// Set before the hit so the boss the event carries can be checked against the case's boss.
		BossManager.instance.currentBoss = boss;
		BossHits hits = new BossHits();
		EventManager.instance.AddListener(hits, "HitByBossAttackEvent", hits.HandleEvent);
		return hits;
	}

	static Collider Trigger(string name, GameObject parent = null)
	{
		// A null parent leaves the collider at the scene root; hit boxes differ only in their name
		// and parent.
		return Scenes.Make(name, parent == null ? null : parent.transform).AddComponent<BoxCollider>();
	}

	[Fact]
	public void SnapTrapStunsTheObstacleOrThePlayerAndClosesOnce()
	{
		GameObject obstacle = Scenes.Make("minion");
		RunAlongTrackBehavior run = obstacle.AddComponent<RunAlongTrackBehavior>();
		obstacle.AddComponent<StunnedBehavior>();
		GameObject trap = Scenes.Make("trap");
		tk2dSpriteAnimator animator = trap.AddComponent<tk2dSpriteAnimator>();
		trap.AddComponent<YordleSnapTrapCollisionBehavior>();
		Collider box = Trigger("ground obstacle hit box", obstacle);
		// The clip is sampled between the two entries, so the second entry can be shown to leave
		// the closed clip in place.
		trap.SendMessage("OnTriggerEnter", box);
		tk2dSpriteAnimationClip closed = animator.CurrentClip;
		trap.SendMessage("OnTriggerEnter", box);
		// The stun enables the obstacle's StunnedBehavior and stops its run along the track.
		Assert.True(obstacle.GetComponent<StunnedBehavior>().enabled);
		Assert.False(run.enabled);
		Assert.Equal("snap_trap_closed", closed.name);
		Assert.Same(closed, animator.CurrentClip);

		// The player's box: for the stun its presses don't move it, and a running no-stun count starts again.
		player.AddComponent<StunnedBehavior>().timeToStunFor = 1f;
		Area("move area").AddComponent<MoveOnPress>();
		BPRAchievement relentless = AchievementsManager.achievements.OfType<CatchPorosOneGameNoStunAchievement>().Single();
		// Builds up 149 catches without a stun before the trap hits the player; one more catch
		// follows the stun, and the achievement must still be incomplete.
		Enumerable.Range(0, 149).ToList().ForEach(i => EventManager.instance.QueueEvent(new PoroCaughtEvent(false)));
		Frames(1);
		trap.SendMessage("OnTriggerEnter", Trigger("ground obstacle hit box", player));
		// A press right after the stun leaves the player at y 0; after 30 more frames, about the
		// one-second stun at 30 frames per second, the same press moves it to 1.
		Press(470);
		Assert.Equal(0f, player.transform.position.y);
		Frames(30);
		Press(470);
		Assert.Equal(1f, player.transform.position.y);
		EventManager.instance.QueueEvent(new PoroCaughtEvent(false));
		Frames(1);
		Assert.False(relentless.completed);
	}

	[Fact]
	public void VoidRiftRestartsThePlayersSlowWithItsValuesAndIsABossHit()
	{
		BossHits hits = Listen(Enums.BossType.VelKoz);
		FullSlowPlayerBehavior slow = player.GetComponent<FullSlowPlayerBehavior>();
		// The slow is already running with a different horizontal factor, so the asserts show that
		// the rift overwrites the values instead of keeping them.
		slow.horizontalSlowFactor = 0.5f;
		slow.enabled = true;
		VoidRiftCollisionBehavior rift = Scenes.Make("rift").AddComponent<VoidRiftCollisionBehavior>();
		rift.timeToSlowFor = 2f;
		rift.verticalSlowFactor = 0.4f;
		rift.playerHorizontalSlowFactor = 0.25f;
		rift.gameObject.SendMessage("OnTriggerEnter", Trigger("bump hit box"));
		Frames(1);
		// Every value comes from the rift's fields, and the speed manager takes the player
		// horizontal factor of 0.25.
		Assert.Equal((true, 2f, 0.4f, 0.25f), (slow.enabled, slow.timeToSlowFor, slow.verticalSlowFactor, slow.horizontalSlowFactor));
		Assert.Equal(0.25f, SpeedManager.instance.slowFactor);
		Assert.Equal(new[] { Enums.BossType.VelKoz }, hits.bosses);
	}

	[Theory]
	[InlineData(Enums.BossType.Twitch, 0, 2)]
	[InlineData(Enums.BossType.BaronNashor, 5, 6)]  // Twitch's part found by name; the stacks stop at its cap
	public void VenomGoopAddsTwoStacksUpToTwitchsCapAndIsABossHit(Enums.BossType boss, int before, int after)
	{
		BossHits hits = Listen(boss);
		// For Twitch the boss object carries the behaviour itself; for Baron Nashor the boss
		// object is a separate baron object.
		GameObject twitch = Scenes.Make(boss == Enums.BossType.Twitch ? "twitch" : "twitchNasher(Clone)");
		twitch.AddComponent<TwitchRatTaTatTatBehavior>();
		BossManager.instance.currentBossObject = boss == Enums.BossType.Twitch ? twitch : Scenes.Make("baron");
		DeadlyVenomBehavior venom = player.GetComponent<DeadlyVenomBehavior>();
		venom.num = before;
		Scenes.Make("goop").AddComponent<VenomCaskGoopCollisionBehavior>().gameObject.SendMessage("OnTriggerEnter", Trigger("ground obstacle hit box"));
		Frames(1);
		// From 0 the goop adds two stacks; from 5 it stops at 6.
		Assert.Equal(after, venom.num);
		Assert.Equal(new[] { boss }, hits.bosses);
	}

	[Fact]
	public void WhimsyShotTransformsItsTargetPlaysItsEffectsAndIsABossHit()
	{
		BossHits hits = Listen(Enums.BossType.Lulu);
		CameraManager.instance.cameraTarget = Scenes.Make("camera target").transform;
		GameObject target = Scenes.Make("poro");
		target.AddComponent<WhimsyTransformBehavior>();
		// The shot is spawned from its pool so its deactivation can be checked after the hit.
		GameObject shot = PrefabManager.instance.ObjectPool("whimsyShot").Spawn(Vector3.zero, Quaternion.identity);
		shot.SendMessage("OnTriggerEnter", Trigger("projectile hit box", target));
		// Both effects are found by their clone names straight after the hit, before any frame
		// runs.
		GameObject hit = GameObject.Find("whimsyShotHit(Clone)"), effect = GameObject.Find("whimsyShotTransformationEffect(Clone)");
		// The hit effect follows the camera target, while the transformation effect follows the
		// poro.
		Assert.Same(CameraManager.instance.cameraTarget, hit.GetComponent<FollowTargetScript>().target);
		Assert.Same(target.transform, effect.GetComponent<FollowTargetScript>().target);
		Frames(1);
		Assert.True(target.GetComponent<WhimsyTransformBehavior>().enabled);
		Assert.False(shot.activeSelf);
		Assert.Contains(SoundManager.Instance.played, p => p.Key == Constants.instance.LULU_TRANSMOGULATE_SOUND);
		Assert.Equal(new[] { Enums.BossType.Lulu }, hits.bosses);
		// The effects' clips have played: both are back in their pools.
		Assert.False(hit.activeSelf || effect.activeSelf);
		Assert.Same(PrefabManager.instance.transform, hit.transform.parent);
	}

	[Fact]
	public void VelKozGrabbedSqueezedAndTossedGetsItsBoxBackAndResetsTheSpeed()
	{
		Scenes.Make("velkoz manager").AddComponent<VelKozBossManager>();
		GameObject velkoz = Scenes.Make("velkoz");
		BoxCollider box = velkoz.AddComponent<BoxCollider>();
		box.size = new Vector3(2, 1, 1);
		RunAlongTrackBehavior run = velkoz.AddComponent<RunAlongTrackBehavior>();
		velkoz.AddComponent<VelKozMoveTowardsPlayerBehavior>();
		velkoz.AddComponent<AdjustZPositionBasedOnYPosition>();
		velkoz.AddComponent<ShadowBehavior>();
		velkoz.AddComponent<MoveToLaneBehavior>();
		tk2dSpriteAnimator animator = velkoz.AddComponent<tk2dSpriteAnimator>();
		velkoz.AddComponent<VelKozAnimationController>();
		VelKozCollisionBehavior boss = velkoz.AddComponent<VelKozCollisionBehavior>();
		SpeedManager.instance.runSpeed = 3f;
		Collider poro = Trigger("poro hit box");

		velkoz.SendMessage("OnTriggerStay", poro);  // not grabbed yet: no toss
		Assert.True(box.enabled);
		// The grab point is a child of the player, so parenting VelKoz to it carries VelKoz along
		// with the player.
		Transform grab = Scenes.Make("grab", player.transform).transform;
		// Called twice, yet the assert shows one hit taken, so a repeated prep isn't counted
		// again.
		boss.PrepSqueeze(grab);
		boss.PrepSqueeze(grab);
		// The squeeze narrows the box from 2 to 0.4, parents VelKoz to the grab point and stops
		// its run along the track.
		Assert.Equal((1, 0.4f, grab, false), (VelKozBossManager.instance.numHitsTaken, box.size.x, velkoz.transform.parent, run.enabled));
		boss.SqueezeSelf();
		boss.PullSelf();
		// The squeeze and the pull come first; the stay against the poro box then makes the toss.
		velkoz.SendMessage("OnTriggerStay", poro);
		// The toss restores the box width of 2, disables the box, restarts the run, sets the
		// current speed to 1 and unparents VelKoz.
		Assert.Equal((2f, false, true, 1f, null), (box.size.x, box.enabled, run.enabled, SpeedManager.instance.currentSpeed, velkoz.transform.parent));
		Assert.Equal("velkoz_tossed", animator.CurrentClip.name);
		Assert.Equal("boss_uppercut", player.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		// All three stage flags are back to false after the toss.
		Assert.False(boss.hasStartedSqueeze || boss.hasBeenSqueezed || boss.hasBeenPulled);
	}
}
