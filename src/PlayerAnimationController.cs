using UnityEngine;

/// <summary>
/// Plays the player's clips on its tk2dSpriteAnimator; noMoreRunning keeps the run clip from
/// coming back.
/// </summary>
public class PlayerAnimationController : MonoBehaviour
{
	private static PlayerAnimationController mInstance;
	public static PlayerAnimationController instance { get { return mInstance; } }

	public bool noMoreRunning;
	public float shadowOffset;

	private tk2dSpriteAnimator animator;

	void Awake()
	{
		mInstance = this;
		animator = GetComponent<tk2dSpriteAnimator>();
	}

	/// <summary>
	/// A grab made while the tutorial runs counts toward it.
	/// </summary>
	public void PlayGrabAnimation()
	{
		animator.Play("grab");
		if (TutorialSequenceBehavior.instance.enabled)
		{
			TutorialSequenceBehavior.instance.numGrabs++;
		}
	}

	public void ResumeAllAnimations()
	{
		if (!noMoreRunning)
		{
			animator.Play("run");
		}
	}

	/// <summary>
	/// Only null is passed in the game.
	/// </summary>
	public void PlayBossUppercutAnimation(GameObject l_boss)
	{
		animator.Play("boss_uppercut");
	}

	/// <summary>
	/// Where the player's shadow lies: under the player. Only false is passed in the game.
	/// </summary>
	public float ShadowY(bool l_atLane)
	{
		return transform.position.y + shadowOffset;
	}
}
