// Stand-in for the Unity engine (UnityEngine): Object (null-on-destroy, Destroy, Instantiate, DontDestroyOnLoad), TextAsset, HideInInspector.
using System;
using System.Collections;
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
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) go.DestroyTree(true);
			else if (obj is Component c && !(c is Transform)) c.DestroyComponent(true);
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.keep = true;
		}

		public static Object Instantiate(Object original)
		{
			Transform t = original is GameObject g ? g.transform : ((Component)original).transform;
			return Instantiate(original, t.position, Quaternion.identity);
		}

		/// Copies the whole object tree (names, the root's with "(Clone)" added, active states, layers, components with their field values;
		/// references into the copied tree point at the copies), then wakes the copies as AddComponent would.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			var made = new List<Component>();
			GameObject copy = CopyTree(src, null, map, made);
			copy.name = src.name + "(Clone)";
			foreach (Component c in made) RemapFields(c, map);
			copy.transform.localPosition = position;
			copy.Refresh();
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<Component> made)
		{
			var go = new GameObject(src.name);
			go.mActive = src.mActive; go.mActiveH = false;
			go.layer = src.layer;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			if (parent is not null) { go.transform.mParent = parent; parent.children.Add(go.transform); }
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var k = (Component)c.MemberwiseClone();
				k.gameObject = go; k.awoken = k.started = k.enabledRun = false; k.destroyed = false;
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
					else if (v is Array a && !(a is byte[]))
					{
						var b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++) if (b.GetValue(i) is Object o && map.TryGetValue(o, out n)) b.SetValue(n, i);
						f.SetValue(c, b);
					}
					else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						var m = (IList)Activator.CreateInstance(v.GetType());
						foreach (object o in l) m.Add(o is Object && map.TryGetValue(o, out n) ? n : o);
						f.SetValue(c, m);
					}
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
