// Stand-in for the Unity engine (UnityEngine): Engine, the host's and tests' handle on the engine (frames, input, levels, reset).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float due; }

		internal static List<GameObject> gameObjects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// Raised by Reset after the objects are gone; stand-ins with static state clear it here.
		public static event Action onReset;

		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static bool[] mouseButtons = new bool[3];
		public static Vector3 mousePosition;
		public static int touchCount;
		public static bool quitCalled;

		public static RuntimePlatform platform;
		public static SystemLanguage systemLanguage;
		public static string deviceUniqueIdentifier;
		public static int graphicsPixelFillrate, graphicsShaderLevel, graphicsMemorySize, systemMemorySize;
		public static string persistentDataPath;
		public static Camera mainCamera;
		/// The screen in pixels, and the world units a pixel covers (Camera.ScreenPointToRay).
		internal const int screenWidth = 960, screenHeight = 640;
		internal const float worldUnitsPerPixel = 0.01f;

		static Engine() { Defaults(); }

		static void Defaults()
		{
			keysDown.Clear(); keysUp.Clear();
			mouseButtons = new bool[3];
			mousePosition = Vector3.zero;
			touchCount = 0;
			quitCalled = false;
			platform = RuntimePlatform.WindowsPlayer;
			systemLanguage = SystemLanguage.English;
			deviceUniqueIdentifier = "0123456789abcdef0123456789abcdef";
			graphicsPixelFillrate = 2000; graphicsShaderLevel = 30; graphicsMemorySize = 512; systemMemorySize = 2048;
			persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-save");
			mainCamera = null;
			Time.time = 0; Time.deltaTime = 0;
			Application.loadedLevel = 0; Application.targetFrameRate = -1;
			QualitySettings.vSyncCount = 1; Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Random.rng = new System.Random(1);
		}

		/// Destroys every object (no messages), forgets levels, invokes and loads, restores every default, then raises onReset.
		public static void Reset()
		{
			foreach (GameObject g in gameObjects) g.destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			gameObjects.Clear(); components.Clear(); invokes.Clear(); loads.Clear(); levels.Clear();
			Defaults();
			onReset?.Invoke();
		}

		public static void RegisterLevel(int index, Action build) { levels[index] = build; }

		/// One frame: Start where due, Update on every active enabled component, due Invokes, async loads; then clears the keys.
		public static void Frame(float deltaTime = 1f / 30f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Component[] snap = components.ToArray();
			foreach (Component c in snap) if (c.enabledRun && !c.destroyed && !c.started) { c.started = true; Send(c, "Start"); }
			foreach (Component c in snap)
			{
				if (!c.enabledRun || c.destroyed) continue;
				if (!c.started) { c.started = true; Send(c, "Start"); }
				if (c.enabledRun && !c.destroyed) Send(c, "Update");
			}
			for (int i = 0; i < invokes.Count;)
			{
				Invocation v = invokes[i];
				if (v.due > Time.time + 1e-4f) { i++; continue; }
				invokes.RemoveAt(i);
				if (!v.target.destroyed) Send(v.target, v.method);
			}
			foreach (AsyncOperation op in loads.ToArray())
			{
				op.steps++;
				op.progress = op.steps >= 3 ? 0.9f : op.steps * 0.3f;
				if (op.steps < 3 || !op.allowSceneActivation) continue;
				loads.Remove(op);
				LoadLevel(op.level);
				op.progress = 1f;
			}
			keysDown.Clear(); keysUp.Clear();
		}

		/// Sends OnApplicationFocus(hasFocus) to every component of every active object.
		public static void Focus(bool hasFocus) { Broadcast("OnApplicationFocus", hasFocus); }

		internal static void LoadLevel(int index)
		{
			foreach (GameObject g in gameObjects.ToArray())
				if (!g.destroyed && g.transform.mParent is null && !g.keep) g.DestroyTree();
			Action build;
			if (levels.TryGetValue(index, out build)) build();
			Application.loadedLevel = index;
			Broadcast("OnLevelWasLoaded", index);
		}

		static void Broadcast(string method, object arg)
		{
			foreach (GameObject g in gameObjects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray()) if (!c.destroyed) Send(c, method, arg);
		}

		/// Calls the named instance method (public or not, on the class or its bases) with these arguments, if there is one.
		/// Exceptions reach the caller unwrapped.
		internal static void Send(Component c, string method, params object[] args)
		{
			MethodInfo m = Lookup(c.GetType(), method, args.Length);
			if (m is null) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		static MethodInfo Lookup(Type type, string name, int count)
		{
			var key = (type, name, count);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found is null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == count) { found = m; break; }
			return methods[key] = found;
		}
	}
}
