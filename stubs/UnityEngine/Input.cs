// Stand-in for the Unity engine (UnityEngine): Input (reads the frame's keys, mouse and touches from Engine) and KeyCode.
namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
		public static bool GetMouseButton(int button) { return Engine.mouseButtons[button]; }
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
		public static int touchCount { get { return Engine.touchCount; } }
	}

	public enum KeyCode { None, Escape, G }
}
