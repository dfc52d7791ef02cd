// Stand-in for the Unity engine (UnityEngine): Camera, colliders and Physics.Raycast, MeshRenderer, ParticleSystem.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// The camera a test put in Engine.mainCamera.
		public static Camera main { get { return Engine.mainCamera; } }

		/// A ray along +z from the camera's plane: screen pixels offset from the screen centre times Engine.worldUnitsPerPixel.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			float u = Engine.worldUnitsPerPixel;
			return new Ray(new Vector3(p.x + (position.x - Engine.screenWidth / 2f) * u, p.y + (position.y - Engine.screenHeight / 2f) * u, p.z), new Vector3(0, 0, 1));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// An axis-aligned box of `size` centred at its transform's position.
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		internal float distance;
	}

	public static class Physics
	{
		/// The nearest active, enabled BoxCollider on the ray within maxDistance; every object is on layer 0, so a mask without bit 0 finds none.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			hitInfo = new RaycastHit();
			Vector3 o = ray.origin, d = ray.direction;
			bool found = false;
			foreach (Component c in Engine.components)
			{
				var b = c as BoxCollider;
				if (b is null || b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy || (layerMask & 1) == 0) continue;
				Vector3 p = b.transform.position, h = b.size * 0.5f;
				float near = 0, far = maxDistance;
				if (!Slab(o.x, d.x, p.x - h.x, p.x + h.x, ref near, ref far) || !Slab(o.y, d.y, p.y - h.y, p.y + h.y, ref near, ref far)
					|| !Slab(o.z, d.z, p.z - h.z, p.z + h.z, ref near, ref far)) continue;
				if (found && near >= hitInfo.distance) continue;
				found = true;
				hitInfo = new RaycastHit { collider = b, distance = near };
			}
			return found;
		}

		static bool Slab(float o, float d, float lo, float hi, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-9f) return o >= lo && o <= hi;
			float a = (lo - o) / d, b = (hi - o) / d;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleSystem : Component
	{
		/// How many particles Emit was asked for in all.
		public int particleCount { get; private set; }
		public void Emit(int count) { particleCount += count; }
	}
}
