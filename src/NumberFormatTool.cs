using System.Globalization;

/// <summary>
/// Whole numbers as shown on screen, with thousands separators (12,345), and back.
/// </summary>
public static class NumberFormatTool
{
	public static string FormattedNumber(int l_number)
	{
		return l_number.ToString("#,0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Reads a number written by FormattedNumber; an empty label gives 0.
	/// </summary>
	public static int ParseInt(string l_text)
	{
		return string.IsNullOrEmpty(l_text) ? 0 : int.Parse(l_text, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
	}
}
