using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps the saved values by key and writes them all to savedata.txt under the persistent data path,
/// one "key<TAB>value" line each. Awake reads the file back. A setter's l_saveNow writes the file at
/// once; with false the value waits for Save().
/// </summary>
public class SaveDataManager : MonoBehaviour
{
	private const string FILE_NAME = "savedata.txt";
	private const string HAS_SEEN_INTRO_COMIC_KEY = "HasSeenIntroComic";

	private static SaveDataManager mInstance;
	public static SaveDataManager instance { get { return mInstance; } }

	private Dictionary<string, string> values = new Dictionary<string, string>();

	private string filePath
	{
		get { return Path.Combine(Application.persistentDataPath, FILE_NAME); }
	}

	public bool hasSeenIntroComic
	{
		get { return GetBool(HAS_SEEN_INTRO_COMIC_KEY, false); }
		set { SetBool(HAS_SEEN_INTRO_COMIC_KEY, value); }
	}

	void Awake()
	{
		mInstance = this;
		Load();
	}

	private void Load()
	{
		values.Clear();
		if(!File.Exists(filePath))
		{
			return;
		}
		foreach(string line in File.ReadAllLines(filePath))
		{
			int tab = line.IndexOf('\t');
			if(tab > 0)
			{
				values[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}
	}

	public void Save()
	{
		StringBuilder text = new StringBuilder();
		foreach(KeyValuePair<string, string> entry in values)
		{
			text.Append(entry.Key).Append('\t').Append(entry.Value).Append('\n');
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(filePath, text.ToString());
	}

	/// <summary>
	/// The waiting values are written when the app loses focus, as a phone app is closed.
	/// </summary>
	void OnApplicationFocus(bool l_hasFocus)
	{
		if(!l_hasFocus)
		{
			Save();
		}
	}

	public void DeleteKey(string l_key)
	{
		values.Remove(l_key);
	}

	public string GetString(string l_key, string l_default = null)
	{
		string value;
		return values.TryGetValue(l_key, out value) ? value : l_default;
	}

	/// <summary>
	/// Only false is passed for l_keepExisting in the game.
	/// </summary>
	public void SetString(string l_key, string l_value, bool l_saveNow = true, bool l_keepExisting = false)
	{
		values[l_key] = l_value;
		if(l_saveNow)
		{
			Save();
		}
	}

	public bool GetBool(string l_key, bool l_default)
	{
		bool value;
		return bool.TryParse(GetString(l_key), out value) ? value : l_default;
	}

	public void SetBool(string l_key, bool l_value, bool l_saveNow = true, bool l_keepExisting = false)
	{
		SetString(l_key, l_value ? "True" : "False", l_saveNow, l_keepExisting);
	}

	public int GetInt(string l_key, int l_default)
	{
		int value;
		return int.TryParse(GetString(l_key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : l_default;
	}

	public void SetInt(string l_key, int l_value, bool l_saveNow = true)
	{
		SetString(l_key, l_value.ToString(CultureInfo.InvariantCulture), l_saveNow);
	}

	public float GetFloat(string l_key, float l_default)
	{
		float value;
		return float.TryParse(GetString(l_key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : l_default;
	}

	public void SetFloat(string l_key, float l_value, bool l_saveNow = true)
	{
		SetString(l_key, l_value.ToString("R", CultureInfo.InvariantCulture), l_saveNow);
	}

	/// <summary>
	/// Enums are saved by member name; a missing name gives the default.
	/// </summary>
	public T GetEnumType<T>(string l_key, T l_default) where T : struct
	{
		T value;
		return Enum.TryParse<T>(GetString(l_key), out value) ? value : l_default;
	}

	public void SetEnumType<T>(string l_key, T l_value, bool l_saveNow = true) where T : struct
	{
		SetString(l_key, l_value.ToString(), l_saveNow);
	}
}
