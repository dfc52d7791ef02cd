/*
 * Exposes the most recently awakened instance through a static property and plays one fixed clip
 * per method on the object's tk2dSpriteAnimator; Awake fetches that animator, so the play methods
 * need Awake to have run.
 */
using UnityEngine;

/// <summary>
/// Plays VelKoz's clips on its tk2dSpriteAnimator.
/// </summary>
public class VelKozAnimationController : MonoBehaviour
{
	private static VelKozAnimationController mInstance;
	public static VelKozAnimationController instance { get { return mInstance; } }

	private tk2dSpriteAnimator animator;

	void Awake()
	{
		mInstance = this;
		animator = GetComponent<tk2dSpriteAnimator>();
	}

	public void PlayGrabbedAnimation()
	{
		animator.Play("velkoz_grabbed");
	}

	public void PlayPulledAnimation()
	{
		animator.Play("velkoz_pulled");
	}

	public void PlayTossedAnimation()
	{
		animator.Play("velkoz_tossed");
	}
}
