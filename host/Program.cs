using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part at start: builds the preloader scene and runs frames until the title
/// screen is loaded. Exits 0 on the title screen, 1 otherwise.
/// </summary>
public static class Program
{
	public static int Main()
	{
		Scenes.Start();
		int title = Constants.instance.TITLE_SCREEN_INDEX;
		UIProgressBar bar = GameObject.Find("progress bar").GetComponent<UIProgressBar>();
		for(int frame = 0; frame < 600 && !(Application.loadedLevel == title && !ScreenManager.instance.isChangingScreens); frame++)
		{
			Engine.Frame(1f / 30f);
			if(frame % 10 == 0)
			{
				Debug.Log("loading bar: " + bar.value.ToString("0.00"));
			}
		}
		Debug.Log("loaded level: " + Application.loadedLevel);
		return Application.loadedLevel == title ? 0 : 1;
	}
}
