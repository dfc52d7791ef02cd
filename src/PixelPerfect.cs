using UnityEngine;

/// <summary>
/// Converts between screen pixels and world units for the game's camera, which shows
/// pixelsPerUnit pixels per world unit.
/// </summary>
public static class PixelPerfect
{
	public static float pixelsPerUnit = 100f;

	public static float ToUnityUnits(float l_pixels, Camera l_camera)
	{
		return l_pixels / pixelsPerUnit;
	}

	public static float ToPixels(float l_units, Camera l_camera)
	{
		return l_units * pixelsPerUnit;
	}
}
