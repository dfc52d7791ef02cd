/*
 * Runs the boss's part of a grab, squeeze and toss cycle. PrepSqueeze detaches the boss from its
 * own lane, run and chase movement, parents it to the grab transform and narrows its box to 0.4
 * wide. After that, staying in contact with the poro hit box tosses it. TossSelf unparents it,
 * restores the box width and movement, and resets all cycle flags. The box is disabled on toss
 * until ReenableBox turns it back on.
 */
using System;
using UnityEngine;

public class VelKozCollisionBehavior : BossCollisionBehavior
{
	private void Awake()
	{
		this.myTransform = base.transform;
		GameObject player = ChampionManager.instance.player;
		this.playerTransform = player.transform;
		this.box = base.GetComponent<BoxCollider>();
		// The original box width is stored so TossSelf can restore it after the narrowing done in
		// PrepSqueeze.
		this.originalBoxSize = this.box.size.x;
		this.hasCollided = false;
		this.hasStartedSqueeze = false;
		this.hasBeenSqueezed = false;
		this.hasBeenPulled = false;
		this.run = base.GetComponent<RunAlongTrackBehavior>();
		this.movement = base.GetComponent<VelKozMoveTowardsPlayerBehavior>();
		this.zAdjustment = base.GetComponent<AdjustZPositionBasedOnYPosition>();
		this.shadow = base.GetComponent<ShadowBehavior>();
	}

	private void OnTriggerStay(Collider trig)
	{
		if (trig.name.Contains("poro hit box") && !this.hasCollided)
		{
			// Contact only tosses the boss once a squeeze has started. hasCollided makes the toss
			// fire once per contact.
			if (this.hasStartedSqueeze)
			{
				this.hasCollided = true;
				this.TossSelf();
				this.box.enabled = false;
			}
		}
	}

	private void OnTriggerExit(Collider trig)
	{
		if (trig.name.Contains("poro hit box"))
		{
			// Leaving the poro hit box clears hasCollided, so the next contact can trigger again.
			this.hasCollided = false;
		}
	}

	public override void PrepSqueeze(Transform grab)
	{
		// The guard makes TakeHit and the detaching run once per grab, even if PrepSqueeze is
		// called repeatedly.
		if (!this.hasStartedSqueeze)
		{
			this.hasStartedSqueeze = true;
			VelKozBossManager.instance.TakeHit();
			base.GetComponent<MoveToLaneBehavior>().ClearEventListener();
			base.GetComponent<MoveToLaneBehavior>().enabled = false;
			VelKozAnimationController.instance.PlayGrabbedAnimation();
			this.run.enabled = false;
			this.movement.enabled = false;
			this.shadow.followParent = false;
			this.shadow.followBlitz = true;
			this.myTransform.parent = grab;
			// The small z offset places the boss just behind the grab point.
			this.myTransform.localPosition = new Vector3(0f, 0f, 0.01f);
			this.box.size = new Vector3(0.4f, this.box.size.y, this.box.size.z);
		}
	}

	public override void SqueezeSelf()
	{
		if (!this.hasBeenSqueezed)
		{
			this.hasBeenSqueezed = true;
		}
	}

	public override void PullSelf(bool fromPowerup = false)
	{
		this.hasBeenPulled = true;
		VelKozAnimationController.instance.PlayPulledAnimation();
	}

	protected override void TossSelf()
	{
		if (this.playerTransform.name.Contains("nautilus"))
		{
			// Assigning parent keeps the world position. Reparenting under the player's "grab"
			// child and then restoring the old local position moves the boss to that offset from
			// grab. The unparenting that follows keeps that world spot.
			Vector3 localPosition = this.myTransform.localPosition;
			this.myTransform.parent = this.playerTransform.Find("grab");
			this.myTransform.localPosition = localPosition;
		}
		this.myTransform.parent = null;
		this.shadow.followParent = false;
		this.shadow.followBlitz = false;
		this.shadow.baseY = PlayerAnimationController.instance.ShadowY(false);
		this.run.enabled = true;
		this.box.size = new Vector3(this.originalBoxSize, this.box.size.y, this.box.size.z);
		VelKozAnimationController.instance.PlayTossedAnimation();
		SpeedManager.instance.ResetSpeed();
		PlayerAnimationController.instance.ResumeAllAnimations();
		PlayerAnimationController.instance.PlayBossUppercutAnimation(null);
		// All flags are cleared so a later grab can run the full cycle again.
		this.hasCollided = false;
		this.hasStartedSqueeze = false;
		this.hasBeenSqueezed = false;
		this.hasBeenPulled = false;
	}

	public void SetBoxEnabled(bool enabled)
	{
		this.box.enabled = enabled;
	}

	public override void ReenableBox()
	{
		if (this.box != null)
		{
			this.box.enabled = true;
		}
		if (this.zAdjustment != null)
		{
			this.zAdjustment.enabled = true;
		}
	}

	public bool hasStartedSqueeze;

	public bool hasBeenSqueezed;

	public bool hasBeenPulled;

	private Transform myTransform;

	private Transform playerTransform;

	private BoxCollider box;

	private float originalBoxSize;

	private bool hasCollided;

	private RunAlongTrackBehavior run;

	private VelKozMoveTowardsPlayerBehavior movement;

	private AdjustZPositionBasedOnYPosition zAdjustment;

	private ShadowBehavior shadow;
}
