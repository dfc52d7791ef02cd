/*
 * When goop touches a ground obstacle, adds to the player's deadly venom count through Twitch's
 * rat-ta-tat-tat behaviour and queues a boss-hit event. Both components are looked up lazily on
 * the first hit.
 */
using System;
using UnityEngine;

public class VenomCaskGoopCollisionBehavior : MonoBehaviour
{
	private void OnTriggerEnter(Collider trig)
	{
		if (trig.name.Contains("ground obstacle hit box"))
		{
			if (this.ratTaTatTat == null)
			{
				GameObject go = BossManager.instance.currentBossObject;
				// If Twitch is not the current boss, the Twitch object is found by its clone name
				// instead.
				if (BossManager.instance.currentBoss != Enums.BossType.Twitch)
				{
					go = GameObject.Find("twitchNasher(Clone)");
				}
				this.ratTaTatTat = go.GetComponent<TwitchRatTaTatTatBehavior>();
			}
			if (this.deadlyVenom == null)
			{
				this.deadlyVenom = ChampionManager.instance.player.GetComponent<DeadlyVenomBehavior>();
			}
			// The current count plus 2 is passed in, and the returned value becomes the new count.
			this.deadlyVenom.num = this.ratTaTatTat.NumDeadlyVenomHits(this.deadlyVenom.num + 2);
			EventManager.instance.QueueEvent(new HitByBossAttackEvent(BossManager.instance.currentBoss));
		}
	}

	private TwitchRatTaTatTatBehavior ratTaTatTat;

	private DeadlyVenomBehavior deadlyVenom;
}
