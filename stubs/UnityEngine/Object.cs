// Stand-in for the Unity engine (UnityEngine): Object (null-on-destroy, Instantiate, DontDestroyOnLoad), TextAsset, HideInInspector.
using System;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string mName;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Unity also accepts a component and keeps its GameObject; here anything but a GameObject
		/// fails the cast.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).keep = true;
		}

		/// Copies a GameObject's whole tree (names, the root's with "(Clone)" added, active states, components with their field values),
		/// then wakes the copies as AddComponent would.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity copies any Object and applies rotation; here only a GameObject is accepted and
			// rotation is ignored.
			GameObject copy = CopyTree((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.Refresh();
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent)
		{
			var go = new GameObject(src.name);
			go.mActive = src.mActive; go.mActiveH = false;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			if (parent is not null) { go.transform.mParent = parent; parent.children.Add(go.transform); }
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var k = (Component)c.MemberwiseClone();
				k.gameObject = go; k.awoken = k.started = k.enabledRun = false;
				go.components.Add(k); Engine.components.Add(k);
			}
			foreach (Transform ch in src.transform.children) CopyTree(ch.gameObject, go.transform);
			return go;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string name, byte[] bytes) { this.name = name; this.bytes = bytes; }
		public byte[] bytes { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
