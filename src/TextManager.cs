/*
 * Registers a loader that returns the raw bytes of the inspector-assigned text asset matching a
 * requested language name.
 */
using System;
using UnityEngine;

public class TextManager : MonoBehaviour
{
	public TextAsset[] _localizationFiles;

	private void Awake()
	{
		Localization.loadFunction += LoadLanguageFile;
	}

	private byte[] LoadLanguageFile(string language)
	{
		for (int i = 0; i < _localizationFiles.Length; i++)
		{
			// The comparison ignores letter case; the first matching asset wins, and null is
			// returned when none matches.
			if (_localizationFiles[i].name.ToLower() == language.ToLower())
			{
				return _localizationFiles[i].bytes;
			}
		}
		return null;
	}
}
