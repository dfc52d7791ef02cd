using UnityEngine;

/// <summary>
/// The boss in play: its type and its object, set by whatever summons it.
/// </summary>
public class BossManager : MonoBehaviour
{
	private static BossManager mInstance;
	public static BossManager instance { get { return mInstance; } }

	public Enums.BossType currentBoss;
	public GameObject currentBossObject;

	void Awake()
	{
		mInstance = this;
	}
}
