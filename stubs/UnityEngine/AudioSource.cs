// Stand-in for the Unity engine: AudioSource. There is no audio device: the source holds its clip and settings
// and whether it plays (a one-shot counts as playing until Stop, there being no clip length).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;

		bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = clip != null;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null)
				playing = true;
		}

		public void Pause()
		{
			playing = false;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
