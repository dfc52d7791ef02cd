using UnityEngine;

public class HealthManager : MonoBehaviour
{
	private static HealthManager mInstance;
	public static HealthManager instance { get { return mInstance; } }

	private const int STARTING_LIVES = 3;

	/// <summary>
	/// Lives left in the current game.
	/// </summary>
	public int lives { get; set; }

	void Awake()
	{
		mInstance = this;
		lives = STARTING_LIVES;
	}
}
