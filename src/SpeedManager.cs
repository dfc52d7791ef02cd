using UnityEngine;

/// <summary>
/// How fast the player runs along the track. slowFactor scales it while the player is slowed
/// (FullSlowPlayerBehavior).
/// </summary>
public class SpeedManager : MonoBehaviour
{
	private static SpeedManager mInstance;
	public static SpeedManager instance { get { return mInstance; } }

	public float startingSpeed = 1f;
	public float runSpeed;
	public float slowFactor = 1f;

	public float currentSpeed { get { return runSpeed * slowFactor; } }

	void Awake()
	{
		mInstance = this;
		ResetSpeed();
	}

	public void ResetSpeed()
	{
		runSpeed = startingSpeed;
	}
}
