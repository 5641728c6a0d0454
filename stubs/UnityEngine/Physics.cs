// Stand-in for the Unity engine: Physics, Ray, RaycastHit and LayerMask. No physics world is rebuilt,
// so a ray finds nothing.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction)
		{
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; }
		public Vector3 point { get; }
	}

	[Serializable]
	public struct LayerMask
	{
		private int m_Mask;

		public int value
		{
			get { return m_Mask; }
		}

		public static implicit operator int(LayerMask mask)
		{
			return mask.m_Mask;
		}
	}

	public static class Physics
	{
		// Every layer but "Ignore Raycast" (layer 2).
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
