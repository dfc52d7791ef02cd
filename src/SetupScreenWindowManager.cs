/// <summary>
/// Whether the setup screen shows its map; the back key closes the map before leaving the screen.
/// </summary>
public static class SetupScreenWindowManager
{
	private static bool _showMap;

	public static bool showMap
	{
		get { return _showMap; }
		set { _showMap = value; }
	}
}
