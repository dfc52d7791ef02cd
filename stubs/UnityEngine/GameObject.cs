// Stand-in for the Unity engine (UnityEngine): GameObject (components, activation, messages, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal bool mActive = true, mActiveH = true, keep;
		internal List<Component> components = new List<Component>();

		public Transform transform { get; private set; }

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
		/// <summary>
		/// Internal in this stub; Unity's activeInHierarchy is public.
		/// </summary>
		internal bool activeInHierarchy { get { return mActive && (transform.mParent is null || transform.mParent.gameObject.activeInHierarchy); } }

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

		/// The first active object with this name.
		public static GameObject Find(string name)
		{
			// A name with '/' is compared whole here, whereas Unity treats it as a path through
			// the hierarchy.
			return Engine.gameObjects.Find(g => g.name == name && g.activeInHierarchy);
		}

		/// Unloads a root object and everything below it: OnDisable where enabled, then all are destroyed.
		internal void DestroyTree()
		{
			var all = new List<GameObject>();
			Collect(all);
			foreach (GameObject g in all) foreach (Component c in g.components.ToArray()) c.Deactivate();
			foreach (GameObject g in all)
			{
				foreach (Component c in g.components) { c.destroyed = true; Engine.components.Remove(c); }
				g.destroyed = true;
				Engine.gameObjects.Remove(g);
			}
		}

		void Collect(List<GameObject> all)
		{
			all.Add(this);
			foreach (Transform ch in transform.children) ch.gameObject.Collect(all);
		}
	}
}
