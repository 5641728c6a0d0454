// Stand-in for the Unity engine: AudioClip. No sound is played; a clip keeps its name and length.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
