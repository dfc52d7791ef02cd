using UnityEngine;

/// <summary>
/// While enabled, moves its object along the track (toward lower x) at speed.
/// </summary>
public class RunAlongTrackBehavior : MonoBehaviour
{
	public float speed = 1f;

	void Update()
	{
		transform.Translate(-speed * Time.deltaTime, 0f, 0f);
	}
}
