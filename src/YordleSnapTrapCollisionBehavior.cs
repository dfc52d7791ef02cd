/*
 * A snap trap that stuns a ground obstacle it touches and switches to its closed animation.
 */
using System;
using UnityEngine;

public class YordleSnapTrapCollisionBehavior : MonoBehaviour
{
	private void Awake()
	{
		this.animator = base.GetComponent<tk2dSpriteAnimator>();
	}

	private void OnTriggerEnter(Collider trig)
	{
		if (trig.name.Contains("ground obstacle hit box"))
		{
			trig.transform.parent.GetComponent<StunnedBehavior>().enabled = true;
			this.DestroyObstacle();
		}
	}

	public void DestroyObstacle()
	{
		// The closed clip plays when there is no current clip or the clip name lacks "closed", so
		// a trap already closed is not restarted.
		if (this.animator.CurrentClip == null || !this.animator.CurrentClip.name.Contains("closed"))
		{
			this.animator.Play("snap_trap_closed");
		}
	}

	private tk2dSpriteAnimator animator;
}
