// Stand-in for the Unity engine: ParticleSystem. No particles are made; the system keeps its settings
// and plays for startDelay + duration + startLifetime seconds of game time (for ever when it loops).
namespace UnityEngine
{
	public class ParticleSystem : Behaviour
	{
		public bool playOnAwake = true;
		public bool loop = true;
		public float startDelay;
		public float duration = 5f;
		public float startLifetime = 5f;

		private bool playing;
		private bool paused;
		// Seconds played up to Time.time = since.
		private float elapsed;
		private float since;

		private float Position
		{
			get { return playing ? elapsed + (Time.time - since) : elapsed; }
		}

		public bool isPlaying
		{
			get { return playing && (loop || Position < startDelay + duration + startLifetime); }
		}

		// Goes on from where a pause left it, else starts from the beginning.
		public void Play()
		{
			if (!paused && !isPlaying)
				elapsed = 0f;
			else
				elapsed = Position;
			since = Time.time;
			playing = true;
			paused = false;
		}

		public void Stop()
		{
			playing = false;
			paused = false;
			elapsed = 0f;
		}

		public void Clear()
		{
		}

		// Moves the system on by t seconds (from its beginning when restart) and pauses it there.
		public void Simulate(float t, bool withChildren, bool restart)
		{
			elapsed = (restart ? 0f : Position) + t;
			playing = false;
			paused = true;
		}
	}
}
