/*
 * Targets 60 frames per second without vsync and keeps the screen from sleeping.
 */
using UnityEngine;

public class SettingsManager : MonoBehaviour
{
	private void Awake()
	{
		Application.targetFrameRate = 60;
		QualitySettings.vSyncCount = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
