// Stand-in for the Unity engine: AudioClip. No sound is played; a clip keeps its name.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
