using System;

public static class FloatExtensions
{
	/// <summary>
	/// The value rounded to l_digits decimal places.
	/// </summary>
	public static float Round(this float l_value, int l_digits)
	{
		return (float)Math.Round(l_value, l_digits);
	}
}
