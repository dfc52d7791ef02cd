using UnityEngine;

/// <summary>
/// Stores what a finished game leaves behind: gold, high score and statistics, then reports
/// achievement progress and the high score to the social service and writes the save.
/// </summary>
public class EndGameBehavior : MonoBehaviour
{
	private static EndGameBehavior mInstance;
	public static EndGameBehavior instance { get { return mInstance; } }

	void Awake()
	{
		mInstance = this;
	}

	/// <summary>
	/// Moves this game's gold into the totals and raises the high score if this game beat it.
	/// Nothing is written to disk here.
	/// </summary>
	public void SetInitialSaveData()
	{
		CurrencyManager currency = CurrencyManager.instance;
		int gold = currency.goldThisGame;
		currency.goldThisGame = 0;
		currency.totalGold += gold;
		currency.SetLifetimeGold(currency.lifetimeGold + gold);

		if (PoroManager.instance.numPorosCaught > PoroManager.instance.highScore)
		{
			PoroManager.instance.highScore = PoroManager.instance.numPorosCaught;
		}
	}

	/// <summary>
	/// Counts a won game, reports progress and the high score, and saves everything.
	/// </summary>
	public void SetFinalSaveData(bool l_gameBeaten)
	{
		if (l_gameBeaten)
		{
			StatisticsManager.IncrementStatistic(StatisticsManager.numTimesGameBeatenKey, false);
		}

		if (PoroManager.instance.highScore > 0)
		{
			SocialGamingManager.instance.ReportScore(PoroManager.instance.highScore, Constants.instance.INFINITE_MODE_LEADERBOARD_INDEX);
		}

		AchievementsManager.ReportProgressToSocialGaming();
		// Writes every achievement and then the save file.
		AchievementsManager.SaveAchievements();
	}
}
