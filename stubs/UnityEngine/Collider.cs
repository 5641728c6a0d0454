// Stand-in for the Unity engine: Collider, BoxCollider and Rigidbody. No physics world is rebuilt;
// the fields keep their values.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Bounds bounds;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public void WakeUp()
		{
		}
	}
}
