// Stand-in for the Unity engine (UnityEngine): Application, level loading's AsyncOperation, Time, Debug, SystemInfo, Screen, QualitySettings and their enums.
using System;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// The platform, system language and data path are read from Engine's fields, which tests
		/// may set, rather than from the real device as in Unity.
		/// </summary>
		public static RuntimePlatform platform { get { return Engine.platform; } }
		public static SystemLanguage systemLanguage { get { return Engine.systemLanguage; } }
		public static string persistentDataPath { get { return Engine.persistentDataPath; } }
		public static int targetFrameRate { get; set; }
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Quit only sets Engine.quitCalled here and the program keeps running, unlike a built
		/// Unity player, which exits.
		/// </summary>
		public static void Quit() { Engine.quitCalled = true; }

		/// Unloads every root object not kept by DontDestroyOnLoad, builds level `index`, sends OnLevelWasLoaded.
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }

		/// The same at the end of a later frame: progress climbs 0.3 a frame to 0.9, then waits for allowSceneActivation.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation { level = index };
			Engine.loads.Add(op);
			return op;
		}
	}

	public class AsyncOperation
	{
		internal int level, steps;
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Engine.deviceUniqueIdentifier; } }
		public static int graphicsPixelFillrate { get { return Engine.graphicsPixelFillrate; } }
		public static int graphicsShaderLevel { get { return Engine.graphicsShaderLevel; } }
		public static int graphicsMemorySize { get { return Engine.graphicsMemorySize; } }
		public static int systemMemorySize { get { return Engine.systemMemorySize; } }
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}
}
