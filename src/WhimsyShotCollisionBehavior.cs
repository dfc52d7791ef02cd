using System;
using UnityEngine;

/// <summary>
/// Boss shot that transforms what it hits, plays effects and returns itself to its pool.
/// </summary>
public class WhimsyShotCollisionBehavior : MonoBehaviour
{
	private void Awake()
	{
		PrefabManager instance = PrefabManager.instance;
		// The pool is looked up by prefab name, so "(Clone)" is stripped from the instance name.
		this.whimsyShotPool = instance.ObjectPool(base.name.Replace("(Clone)", string.Empty));
		this.whimsyHitPool = instance.ObjectPool("whimsyShotHit");
		this.transformationEffectPool = instance.ObjectPool("whimsyShotTransformationEffect");
		this.myTransform = base.transform;
		this.targetTransform = CameraManager.instance.cameraTarget;
	}

	private void OnTriggerEnter(Collider trig)
	{
		if (trig.name.Contains("projectile hit box"))
		{
			trig.transform.parent.GetComponent<WhimsyTransformBehavior>().enabled = true;
			BPRSoundManager.instance.PlaySound(Constants.instance.LULU_TRANSMOGULATE_SOUND, 0.75f, null);
			GameObject gameObject = this.whimsyHitPool.Spawn(this.myTransform.position, Quaternion.identity, default(Vector3), null);
			// Negative z moves the effect toward the camera so it draws in front of the target.
			gameObject.transform.Translate(0f, 0f, -3f);
			FollowTargetScript component = gameObject.GetComponent<FollowTargetScript>();
			component.target = this.targetTransform;
			component.enabled = true;
			gameObject.GetComponent<UnspawnAfterAnimationCompleteBehavior>().enabled = true;
			GameObject gameObject2 = this.transformationEffectPool.Spawn(trig.transform.position, Quaternion.identity, default(Vector3), null);
			gameObject2.transform.Translate(0f, 0.2f, -3.1f);
			FollowTargetScript component2 = gameObject2.GetComponent<FollowTargetScript>();
			// The transform effect follows the hit object's parent, which owns
			// WhimsyTransformBehavior.
			component2.target = trig.transform.parent;
			component2.enabled = true;
			gameObject2.GetComponent<UnspawnAfterAnimationCompleteBehavior>().enabled = true;
			// Unspawned only after both effects are spawned, because the hit effect uses this
			// shot's position.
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
