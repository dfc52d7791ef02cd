// Stand-in for NGUI (UI library): Localization, the key -> text table of the current language, read through loadFunction.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	public delegate byte[] LoadFunction(string language);

	/// <summary>Returns a language file's bytes for a language name (null when there is none).</summary>
	public static LoadFunction loadFunction;
	static string mLanguage;
	static readonly Dictionary<string, string> mValues = new Dictionary<string, string>();

	static Localization() { Engine.onReset += () => { loadFunction = null; mLanguage = null; mValues.Clear(); }; }

	/// <summary>
	/// Setting it loads that language's file through loadFunction: lines `key = value` (split at the first " = ",
	/// both trimmed); blank lines and lines starting with // are skipped. A language without a file changes nothing.
	/// </summary>
	public static string language
	{
		get { return mLanguage; }
		set
		{
			byte[] bytes = loadFunction != null ? loadFunction(value) : null;
			if (bytes == null) return;
			mLanguage = value;
			mValues.Clear();
			foreach (string raw in Encoding.UTF8.GetString(bytes).Split('\n'))
			{
				string line = raw.TrimEnd('\r'), trimmed = line.Trim();
				int i = line.IndexOf(" = ");
				if (trimmed.Length == 0 || trimmed.StartsWith("//") || i < 0) continue;
				mValues[line.Substring(0, i).Trim()] = line.Substring(i + 3).Trim();
			}
		}
	}

	/// <summary>The current language's text for key, else the key itself.</summary>
	public static string Get(string key)
	{
		string value;
		return key != null && mValues.TryGetValue(key, out value) ? value : key;
	}
}
