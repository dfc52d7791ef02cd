using UnityEngine;

public class PoroManager : MonoBehaviour
{
	private static PoroManager mInstance;
	public static PoroManager instance { get { return mInstance; } }

	private const string HIGH_SCORE_KEY = "HighScore";

	private int _numPorosCaught;

	/// <summary>
	/// Poros caught in the current game.
	/// </summary>
	public int numPorosCaught
	{
		get { return _numPorosCaught; }
		set { _numPorosCaught = value; }
	}

	/// <summary>
	/// Best number of poros caught in one game; kept in the save.
	/// </summary>
	public int highScore
	{
		get { return SaveDataManager.instance.GetInt(HIGH_SCORE_KEY, 0); }
		set { SaveDataManager.instance.SetInt(HIGH_SCORE_KEY, value, false); }
	}

	void Awake()
	{
		mInstance = this;
	}
}
