/*
 * Each counter is an int in SaveDataManager under a fixed key. The read-only properties go through
 * GetStatistic, which gives 0 for a key never written, and IncrementStatistic reads, adds one and
 * writes back.
 */
using UnityEngine;

/// <summary>
/// Counters that outlive a game, kept in SaveDataManager under their keys.
/// </summary>
public static class StatisticsManager
{
	private const string numRowsBumpedKey = "StatisticNumRowsBumped";
	private const string numSingedVictoriesKey = "StatisticNumSingedVictories";
	private const string numLevelsCompletedKey = "StatisticNumLevelsCompleted";
	/// <summary>
	/// These keys are public, unlike the three above; of them, only numTimesGameBeatenKey has a
	/// count property in this class.
	/// </summary>
	public static string numTimesGameBeatenKey { get { return "StatisticNumTimesGameBeaten"; } }
	public static string numTimesGameBeatenAsBlitzKey { get { return "StatisticNumTimesGameBeatenAsBlitz"; } }
	public static string numTimesGameBeatenAsThreshKey { get { return "StatisticNumTimesGameBeatenAsThresh"; } }
	public static string numTimesGameBeatenAsNautilusKey { get { return "StatisticNumTimesGameBeatenAsNautilus"; } }

	public static int numRowsBumped { get { return GetStatistic(numRowsBumpedKey); } }
	public static int numSingedVictories { get { return GetStatistic(numSingedVictoriesKey); } }
	public static int numTimesGameBeaten { get { return GetStatistic(numTimesGameBeatenKey); } }
	public static int numLevelsCompleted { get { return GetStatistic(numLevelsCompletedKey); } }

	public static int GetStatistic(string l_key)
	{
		return SaveDataManager.instance.GetInt(l_key, 0);
	}

	/// <summary>
	/// Adds one; writes the file only when l_save is true.
	/// </summary>
	public static void IncrementStatistic(string l_key, bool l_save)
	{
		// A counter that was never written reads 0, so its first increment stores 1.
		SaveDataManager.instance.SetInt(l_key, GetStatistic(l_key) + 1, l_save);
	}
}
