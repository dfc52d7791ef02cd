using System.Globalization;
using System.Text;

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
	/// Reads a number written by FormattedNumber (or plain digits); anything else but digits and a
	/// leading minus is skipped. Text with no digits gives 0.
	/// </summary>
	public static int ParseInt(string l_text)
	{
		if(string.IsNullOrEmpty(l_text))
			return 0;
		StringBuilder digits = new StringBuilder();
		foreach(char c in l_text.Trim())
		{
			if(char.IsDigit(c) || (c == '-' && digits.Length == 0))
				digits.Append(c);
		}
		int value;
		return int.TryParse(digits.ToString(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value) ? value : 0;
	}
}
