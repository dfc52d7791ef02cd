// Stand-in for the Unity engine (UnityEngine): Component, Behaviour and MonoBehaviour with the script life cycle.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal bool awoken, started, enabledRun;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal virtual bool isOn { get { return true; } }

		/// Awake once ever, then OnEnable if enabled (the object being active in the hierarchy).
		internal void Activate()
		{
			if (destroyed || !gameObject.activeInHierarchy) return;
			if (!awoken)
			{
				awoken = true;
				Engine.Send(this, "Awake");
				if (destroyed || !gameObject.activeInHierarchy) return;
			}
			if (!enabledRun && isOn)
			{
				enabledRun = true;
				Engine.Send(this, "OnEnable");
			}
		}

		internal void Deactivate()
		{
			if (!enabledRun) return;
			enabledRun = false;
			Engine.Send(this, "OnDisable");
		}
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		internal override bool isOn { get { return mEnabled; } }

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (destroyed || !gameObject.activeInHierarchy) return;
				if (value) Activate(); else Deactivate();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// Calls the named method at the first frame whose Time.time reaches now + time (if this still exists).
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time });
		}
	}
}
