using UnityEngine;

/// <summary>
/// While enabled, puts its object back in its pool (named after it) when its tk2dSpriteAnimator
/// completes a clip.
/// </summary>
public class UnspawnAfterAnimationCompleteBehavior : MonoBehaviour
{
	private tk2dSpriteAnimator animator;

	void OnEnable()
	{
		animator = GetComponent<tk2dSpriteAnimator>();
		animator.AnimationCompleted += OnAnimationCompleted;
	}

	void OnDisable()
	{
		animator.AnimationCompleted -= OnAnimationCompleted;
	}

	private void OnAnimationCompleted(tk2dSpriteAnimator l_animator, tk2dSpriteAnimationClip l_clip)
	{
		enabled = false;
		PrefabManager.instance.ObjectPool(name.Replace("(Clone)", string.Empty)).Unspawn(gameObject);
	}
}
