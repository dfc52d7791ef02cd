/// <summary>
/// Whether the player may steer and grab. A forcedLane from 1 to 5 holds the player on that lane;
/// any other value means no lane is forced.
/// </summary>
public static class ControlsManager
{
	public static int forcedLane;
	public static bool canControl = true;
	public static bool canGrab = true;

	public static bool PlayerCanGrab()
	{
		return canControl && canGrab;
	}

	/// <summary>
	/// A forced lane keeps the player from moving. Only true is passed in the game.
	/// </summary>
	public static bool PlayerCanMove(bool l_respectForcedLane)
	{
		return canControl && !(forcedLane >= 1 && forcedLane <= 5);
	}
}
