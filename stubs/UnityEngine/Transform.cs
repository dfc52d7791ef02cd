// Stand-in for the Unity engine (UnityEngine): Transform (hierarchy, positions without rotation, Find by path).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform mParent;
		internal List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		/// The parent's position plus localPosition (no rotation or scale).
		public Vector3 position
		{
			get { return mParent is null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent is null ? value : value - mParent.position; }
		}

		/// Setting keeps the world position, as the engine does.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (ReferenceEquals(value, mParent)) return;
				Vector3 world = position;
				if (mParent is not null) mParent.children.Remove(this);
				mParent = value;
				if (value is not null) value.children.Add(this);
				position = world;
				gameObject.Refresh();
			}
		}

		public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }

		/// Walks "a/b/c" down the children (inactive ones included); null when a step is missing.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t is null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
