using UnityEngine;

/// <summary>
/// Once enabled, plays its object's clip (named after its pool) on its tk2dSpriteAnimator and puts
/// the object back in its pool when a clip completes.
/// </summary>
public class UnspawnAfterAnimationCompleteBehavior : MonoBehaviour
{
	private tk2dSpriteAnimator animator;

	void OnEnable()
	{
		animator = GetComponent<tk2dSpriteAnimator>();
		animator.AnimationCompleted += OnAnimationCompleted;
		animator.Play(PoolName());
	}

	void OnDisable()
	{
		animator.AnimationCompleted -= OnAnimationCompleted;
	}

	private void OnAnimationCompleted(tk2dSpriteAnimator l_animator, tk2dSpriteAnimationClip l_clip)
	{
		enabled = false;
		PrefabManager.instance.ObjectPool(PoolName()).Unspawn(gameObject);
	}

	private string PoolName()
	{
		return name.Replace("(Clone)", string.Empty);
	}
}
