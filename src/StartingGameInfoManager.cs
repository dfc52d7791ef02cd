using UnityEngine;

/// <summary>
/// Where the next game starts: background, next boss, whether a boss is summoned at once, and the mode.
/// </summary>
public static class StartingGameInfoManager
{
	public static Enums.BackgroundAreas startingBackground = Enums.BackgroundAreas.SummonersRift;
	public static Enums.BossType startingNextBoss = Enums.BossType.Jinx;
	public static bool startingSummonBoss = false;
	public static bool isInfiniteMode = false;
}
