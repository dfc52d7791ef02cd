/*
 * On contact with the bump hit box, applies a full slow to the player using this rift's duration
 * and factors, then queues a boss-hit event.
 */
using System;
using UnityEngine;

public class VoidRiftCollisionBehavior : MonoBehaviour
{
	private void Awake()
	{
		this.slow = ChampionManager.instance.playerTransform.GetComponent<FullSlowPlayerBehavior>();
	}

	private void OnTriggerEnter(Collider trig)
	{
		if (trig.name.Contains("bump hit box"))
		{
			// Disabling before setting values and enabling afterwards restarts the slow with the
			// new settings even if one is already running.
			this.slow.enabled = false;
			this.slow.timeToSlowFor = this.timeToSlowFor;
			this.slow.verticalSlowFactor = this.verticalSlowFactor;
			this.slow.horizontalSlowFactor = this.playerHorizontalSlowFactor;
			this.slow.enabled = true;
			EventManager.instance.QueueEvent(new HitByBossAttackEvent(BossManager.instance.currentBoss));
		}
	}

	public float timeToSlowFor;

	public float verticalSlowFactor;

	public float playerHorizontalSlowFactor;

	public float poroSlowFactor;

	private FullSlowPlayerBehavior slow;
}
