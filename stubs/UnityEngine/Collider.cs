// Stand-in for the Unity engine: Collider, BoxCollider and Rigidbody. No physics world is rebuilt;
// the fields keep their values.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public Bounds bounds;
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public void WakeUp()
		{
		}
	}
}
