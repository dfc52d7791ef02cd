/*
 * When a whimsy shot hits a projectile hit box, transforms the hit object, plays a sound and
 * spawns two pooled effects that follow targets. It then returns itself to its pool and queues a
 * boss-hit event.
 */
using System;
using UnityEngine;

public class WhimsyShotCollisionBehavior : MonoBehaviour
{
	private void Awake()
	{
		PrefabManager prefabManager = PrefabManager.instance;
		// Removing "(Clone)" from the instance name gives the prefab name that keys this shot's
		// own pool.
		this.whimsyShotPool = prefabManager.ObjectPool(base.name.Replace("(Clone)", string.Empty));
		this.whimsyHitPool = prefabManager.ObjectPool("whimsyShotHit");
		this.transformationEffectPool = prefabManager.ObjectPool("whimsyShotTransformationEffect");
		this.myTransform = base.transform;
		this.targetTransform = CameraManager.instance.cameraTarget;
	}

	private void OnTriggerEnter(Collider trig)
	{
		if (trig.name.Contains("projectile hit box"))
		{
			trig.transform.parent.GetComponent<WhimsyTransformBehavior>().enabled = true;
			BPRSoundManager.instance.PlaySound(Constants.instance.LULU_TRANSMOGULATE_SOUND, 0.75f);
			GameObject hitEffect = this.whimsyHitPool.Spawn(this.myTransform.position, Quaternion.identity);
			// The hit effect is moved 3 units toward the camera on z and follows the camera
			// target.
			hitEffect.transform.Translate(0f, 0f, -3f);
			FollowTargetScript hitEffectFollow = hitEffect.GetComponent<FollowTargetScript>();
			hitEffectFollow.target = this.targetTransform;
			hitEffectFollow.enabled = true;
			hitEffect.GetComponent<UnspawnAfterAnimationCompleteBehavior>().enabled = true;
			GameObject transformationEffect = this.transformationEffectPool.Spawn(trig.transform.position, Quaternion.identity);
			// The transformation effect sits slightly higher and further forward than the hit
			// effect, and follows the parent of the object that was hit.
			transformationEffect.transform.Translate(0f, 0.2f, -3.1f);
			FollowTargetScript transformationEffectFollow = transformationEffect.GetComponent<FollowTargetScript>();
			transformationEffectFollow.target = trig.transform.parent;
			transformationEffectFollow.enabled = true;
			transformationEffect.GetComponent<UnspawnAfterAnimationCompleteBehavior>().enabled = true;
			// The shot goes back to its pool instead of being destroyed.
			this.whimsyShotPool.Unspawn(base.gameObject);
			EventManager.instance.QueueEvent(new HitByBossAttackEvent(BossManager.instance.currentBoss));
		}
	}

	private GameObjectPool whimsyShotPool;

	private GameObjectPool whimsyHitPool;

	private GameObjectPool transformationEffectPool;

	private Transform myTransform;

	private Transform targetTransform;
}
