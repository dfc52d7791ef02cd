using UnityEngine;

/// <summary>
/// Once enabled, slows the player's run by horizontalSlowFactor (SpeedManager.slowFactor) for
/// timeToSlowFor, then disables itself and the run is back to full speed.
/// </summary>
public class FullSlowPlayerBehavior : MonoBehaviour
{
	public float timeToSlowFor = 1f;
	public float verticalSlowFactor = 1f;
	public float horizontalSlowFactor = 1f;

	private float timeLeft;

	void Awake()
	{
		enabled = false;
	}

	void OnEnable()
	{
		timeLeft = timeToSlowFor;
		SpeedManager.instance.slowFactor = horizontalSlowFactor;
	}

	void OnDisable()
	{
		SpeedManager.instance.slowFactor = 1f;
	}

	void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			enabled = false;
		}
	}
}
