using UnityEngine;

/// <summary>
/// While enabled, moves its object along the track (toward lower x) at speed.
/// </summary>
public class RunAlongTrackBehavior : MonoBehaviour
{
	public float speed = 1f;

	/// <summary>
	/// A running poro that meets the player's bump hit box while the tutorial runs is one of its bumps.
	/// </summary>
	void OnTriggerEnter(Collider l_trig)
	{
		if (enabled && l_trig.name.Contains("bump hit box") && TutorialSequenceBehavior.instance.enabled)
		{
			TutorialSequenceBehavior.instance.numBumps++;
		}
	}

	void Update()
	{
		transform.Translate(-speed * Time.deltaTime, 0f, 0f);
	}
}
