/*
 * Holds the current game's life count, reached through the instance that Awake sets.
 */
using UnityEngine;

public class HealthManager : MonoBehaviour
{
	private static HealthManager mInstance;
	public static HealthManager instance { get { return mInstance; } }

	private const int STARTING_LIVES = 3;

	private int _lives;

	/// <summary>
	/// Lives left in the current game.
	/// </summary>
	public int lives
	{
		get { return _lives; }
		set { _lives = value; }
	}

	void Awake()
	{
		mInstance = this;
		// Each new instance starts with three lives; the setter accepts any value, zero or
		// negative included.
		lives = STARTING_LIVES;
	}
}
