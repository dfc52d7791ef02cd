// Stand-in for the Unity engine (UnityEngine): Object (null-on-destroy, Instantiate, DontDestroyOnLoad), TextAsset, HideInInspector.
using System;
using System.Collections.Generic;
using System.Reflection;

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

		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).keep = true;
		}

		/// Copies a GameObject's whole tree (names, the root's with "(Clone)" added, active states, components with their field values;
		/// references into the copied tree point at the copies), then wakes the copies as AddComponent would.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			var made = new List<Component>();
			GameObject copy = CopyTree((GameObject)original, null, map, made);
			copy.name = original.name + "(Clone)";
			foreach (Component c in made) RemapFields(c, map);
			copy.transform.localPosition = position;
			copy.Refresh();
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> made)
		{
			var go = new GameObject(src.name);
			go.mActive = src.mActive; go.mActiveH = false;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			if (parent is not null) { go.transform.mParent = parent; parent.children.Add(go.transform); }
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var k = (Component)c.MemberwiseClone();
				k.gameObject = go; k.awoken = k.started = k.enabledRun = false;
				go.components.Add(k); Engine.components.Add(k);
				map[c] = k; made.Add(k);
			}
			foreach (Transform ch in src.transform.children) CopyTree(ch.gameObject, go.transform, map, made);
			return go;
		}

		static void RemapFields(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object && map.TryGetValue(v, out object n)) f.SetValue(c, n);
				}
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
