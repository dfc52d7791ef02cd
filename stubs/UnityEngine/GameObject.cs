// Stand-in for the Unity engine (UnityEngine): GameObject (components, activation, messages, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal bool mActive = true, mActiveH = true, keep, dying;
		internal List<Component> components = new List<Component>();

		/// Layer number (0-31); Physics.Raycast tests the bit (1 << layer) against its mask.
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.gameObjects.Add(this);
			Engine.components.Add(transform);
		}

		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && (transform.mParent is null || transform.mParent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (mActive == value || destroyed) return;
			mActive = value;
			Refresh();
		}

		/// Runs Awake/OnEnable or OnDisable where this object's (and its children's) active-in-hierarchy state changed.
		internal void Refresh()
		{
			if (destroyed) return;
			bool now = activeInHierarchy;
			if (now != mActiveH)
			{
				mActiveH = now;
				foreach (Component c in components.ToArray()) if (now) c.Activate(); else c.Deactivate();
			}
			foreach (Transform ch in transform.children.ToArray()) ch.gameObject.Refresh();
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			if (activeInHierarchy) c.Activate();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (!c.destroyed && c is T t) return t;
			return default(T);
		}

		public void SendMessage(string methodName) { Send(methodName); }
		public void SendMessage(string methodName, object value) { Send(methodName, value); }
		void Send(string methodName, params object[] args)
		{
			foreach (Component c in components.ToArray()) if (!c.destroyed) Engine.Send(c, methodName, args);
		}

		/// The first active object with this name ("a/b" walks down from an active root named "a").
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject g in Engine.gameObjects)
			{
				if (g.name != parts[0] || !g.activeInHierarchy) continue;
				if (parts.Length == 1) return g;
				if (g.transform.mParent is not null) continue;
				Transform t = g.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		internal void DestroyTree(bool messages)
		{
			if (dying) return;
			var all = new List<GameObject>();
			Collect(all);
			if (messages)
			{
				foreach (GameObject g in all) foreach (Component c in g.components.ToArray()) c.Deactivate();
				foreach (GameObject g in all) foreach (Component c in g.components.ToArray()) c.DestroyComponent(true);
			}
			if (transform.mParent is not null) transform.mParent.children.Remove(transform);
			foreach (GameObject g in all)
			{
				foreach (Component c in g.components) { c.destroyed = true; Engine.components.Remove(c); }
				g.destroyed = true;
				Engine.gameObjects.Remove(g);
			}
		}

		void Collect(List<GameObject> all)
		{
			dying = true;
			all.Add(this);
			foreach (Transform ch in transform.children) ch.gameObject.Collect(all);
		}
	}
}
