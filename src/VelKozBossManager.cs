using UnityEngine;

/// <summary>
/// The VelKoz fight: counts the hits the boss takes.
/// </summary>
public class VelKozBossManager : MonoBehaviour
{
	private static VelKozBossManager mInstance;
	public static VelKozBossManager instance { get { return mInstance; } }

	public int numHitsTaken;

	void Awake()
	{
		mInstance = this;
	}

	public void TakeHit()
	{
		numHitsTaken++;
	}
}
