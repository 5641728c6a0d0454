// Stand-in for the Unity engine: ScriptableObject, a data object that is no part of a scene.
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}
}
