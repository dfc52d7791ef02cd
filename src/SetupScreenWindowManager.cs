/// <summary>
/// Whether the setup screen shows its map; the back key closes the map before leaving the screen.
/// </summary>
public static class SetupScreenWindowManager
{
	public static bool showMap { get; set; }
}
