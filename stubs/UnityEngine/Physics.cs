// Stand-in for the Unity engine: Physics, Ray, RaycastHit and LayerMask. The world is the colliders of the live
// objects (their boxes, Collider.bounds): a ray hits the nearest box on the mask's layers, and after each fixed
// step a collider whose object (or parent) has a Rigidbody and overlaps another, one of the two a trigger, sends
// OnTriggerEnter, OnTriggerStay and OnTriggerExit to both objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	[Serializable]
	public struct LayerMask
	{
		private int m_Mask;

		public int value
		{
			get { return m_Mask; }
			set { m_Mask = value; }
		}

		public static implicit operator int(LayerMask mask)
		{
			return mask.m_Mask;
		}

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask;
			mask.m_Mask = intVal;
			return mask;
		}
	}

	public static class Physics
	{
		// Every layer but "Ignore Raycast" (layer 2).
		public const int DefaultRaycastLayers = ~4;

		// The trigger pairs touching after the last step.
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float d;
				if (Enter(ray, c.bounds, out d) && d <= distance && (!hit || d < hitInfo.distance))
				{
					hit = true;
					hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * d, distance = d };
				}
			}
			return hit;
		}

		// Where the ray enters the box (slabs); a ray starting inside the box doesn't hit it.
		static bool Enter(Ray ray, Bounds b, out float d)
		{
			float near = 0f, far = float.MaxValue;
			d = 0f;
			for (int i = 0; i < 3; i++)
			{
				float o = At(ray.origin, i), dir = At(ray.direction, i), lo = At(b.min, i), hi = At(b.max, i);
				if (Mathf.Abs(dir) < 1e-6f)
				{
					if (o < lo || o > hi)
						return false;
					continue;
				}
				float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
				if (t1 > t2)
				{
					float s = t1;
					t1 = t2;
					t2 = s;
				}
				if (i == 0 || t1 > near)
					near = Math.Max(near, t1);
				far = Math.Min(far, t2);
				if (near > far)
					return false;
			}
			if (Inside(ray.origin, b))
				return false;
			d = near;
			return true;
		}

		static float At(Vector3 v, int i)
		{
			return i == 0 ? v.x : i == 1 ? v.y : v.z;
		}

		static bool Inside(Vector3 p, Bounds b)
		{
			Vector3 lo = b.min, hi = b.max;
			return p.x > lo.x && p.x < hi.x && p.y > lo.y && p.y < hi.y && p.z > lo.z && p.z < hi.z;
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 alo = a.min, ahi = a.max, blo = b.min, bhi = b.max;
			return alo.x <= bhi.x && ahi.x >= blo.x && alo.y <= bhi.y && ahi.y >= blo.y && alo.z <= bhi.z && ahi.z >= blo.z;
		}

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in PlayerLoop.LiveObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					if (col != null && col.enabled && !col.destroyed)
						list.Add(col);
				}
			}
			return list;
		}

		// After the fixed step (PlayerLoop): the trigger messages of the pairs that began, go on or ended touching.
		internal static void Step()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all)
			{
				if (a.attachedRigidbody == null)
					continue;
				Bounds ab = a.bounds;
				foreach (Collider b in all)
				{
					if (b == a || (!a.isTrigger && !b.isTrigger) || b.attachedRigidbody == a.attachedRigidbody)
						continue;
					if (b.attachedRigidbody != null && now.Contains((b, a)))
						continue;
					if (Overlap(ab, b.bounds))
						now.Add((a, b));
				}
			}
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach ((Collider a, Collider b) in now)
				Send(a, b, before.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider a, Collider b) in before)
			{
				if (!now.Contains((a, b)) && Live(a) && Live(b))
					Send(a, b, "OnTriggerExit");
			}
		}

		static bool Live(Collider c)
		{
			return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;
		}

		static void Send(Collider a, Collider b, string message)
		{
			a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
			b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
		}

		internal static void Reset()
		{
			touching.Clear();
		}
	}
}
