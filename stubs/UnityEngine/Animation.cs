// Stand-in for the Unity engine: the legacy Animation component, AnimationState, AnimationClip and
// WrapMode. Nothing is animated; Animation records which clip plays, and a clip plays for its length
// (over the state's speed) of game time, for ever when it loops.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public bool enabled;
		public float speed = 1f;
		public float time;
		public WrapMode wrapMode;

		public string name
		{
			get { return clip.name; }
		}

		public float length
		{
			get { return clip.length; }
		}

		// time over length.
		public float normalizedTime
		{
			get { return clip.length > 0f ? time / clip.length : 0f; }
		}
	}

	public class Animation : Behaviour
	{
		// The default clip; it is also one of the clips this component can play.
		public AnimationClip clip;
		public WrapMode wrapMode;

		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private AnimationState playing;
		private float playStart;

		// The state of the named clip; null when the component has no clip of that name.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (name == null)
					return null;
				if (!states.TryGetValue(name, out state) && clip != null && clip.name == name)
				{
					state = new AnimationState();
					state.clip = clip;
					state.wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode;
					states[name] = state;
				}
				return state;
			}
		}

		public bool isPlaying
		{
			get
			{
				if (playing == null || !playing.enabled)
					return false;
				if (playing.wrapMode == WrapMode.Loop || playing.wrapMode == WrapMode.PingPong || playing.wrapMode == WrapMode.ClampForever)
					return true;
				float speed = Mathf.Abs(playing.speed);
				return speed > 0f && (Time.time - playStart) * speed < playing.length;
			}
		}

		public bool IsPlaying(string name)
		{
			return isPlaying && playing.name == name;
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		// Starts the named clip from its beginning; false when there is no such clip.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			if (playing != null && playing != state)
				playing.enabled = false;
			state.enabled = true;
			state.time = 0f;
			playing = state;
			playStart = Time.time;
			return true;
		}

		// Without blending, the same as Play.
		public void CrossFade(string animation, float fadeLength = 0.3f)
		{
			Play(animation);
		}

		public void Stop()
		{
			foreach (AnimationState state in states.Values)
			{
				state.enabled = false;
				state.time = 0f;
			}
			playing = null;
		}

		public void Rewind()
		{
			foreach (AnimationState state in states.Values)
				state.time = 0f;
			playStart = Time.time;
		}

		// Would pose the object at the states' times; nothing is drawn.
		public void Sample()
		{
		}
	}
}
