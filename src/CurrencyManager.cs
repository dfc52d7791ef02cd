using UnityEngine;

public class CurrencyManager : MonoBehaviour
{
	private static CurrencyManager mInstance;
	public static CurrencyManager instance { get { return mInstance; } }

	private const string TOTAL_GOLD_KEY = "TotalGold";
	private const string LIFETIME_GOLD_KEY = "LifetimeGold";

	private int _goldThisGame;

	/// <summary>
	/// Gold picked up in the current game; EndGameBehavior moves it into the totals.
	/// </summary>
	public int goldThisGame
	{
		get { return _goldThisGame; }
		set { _goldThisGame = value; }
	}

	/// <summary>
	/// Gold the player can spend; kept in the save.
	/// </summary>
	public int totalGold
	{
		get { return SaveDataManager.instance.GetInt(TOTAL_GOLD_KEY, 0); }
		set { SaveDataManager.instance.SetInt(TOTAL_GOLD_KEY, value, false); }
	}

	/// <summary>
	/// All gold ever gathered, spent or not; kept in the save.
	/// </summary>
	public int lifetimeGold
	{
		get { return SaveDataManager.instance.GetInt(LIFETIME_GOLD_KEY, 0); }
	}

	/// <summary>
	/// What the gold label counts up to: the total plus what this game has gathered so far.
	/// </summary>
	public int currentGold
	{
		get { return totalGold + goldThisGame; }
	}

	void Awake()
	{
		mInstance = this;
	}

	public void SetLifetimeGold(int l_gold)
	{
		SaveDataManager.instance.SetInt(LIFETIME_GOLD_KEY, l_gold, false);
	}
}
