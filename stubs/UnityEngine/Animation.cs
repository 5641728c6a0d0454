// Stand-in for the Unity engine: the legacy Animation component, AnimationState, AnimationClip, AnimationCurve,
// Keyframe, AnimationEvent and WrapMode. Animation records which clip plays, and a clip plays for its length
// (over the state's speed) of game time, for ever when it loops. Of a clip, only the keys of the object's own
// localPosition (straight between keys) and the events (SendMessage to the object) are played, once, by the frames.
using System;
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

	// A key of a curve: its value at a time.
	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}
	}

	// Values from keys: straight from one key to the next (Unity smooths them by the keys' tangents).
	public class AnimationCurve
	{
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float time)
		{
			int i = 1;
			while (i < keys.Length - 1 && keys[i].time < time)
				i++;
			if (keys.Length == 1 || time <= keys[0].time)
				return keys[0].value;
			return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
		}
	}

	// A function of the animated object's scripts called at a time of the clip.
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;

		// The curves of the object's localPosition x, y, z; the events.
		internal AnimationCurve[] position = new AnimationCurve[3];
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		// Keys the object's own localPosition.x, .y or .z (path "", Transform); other curves aren't played.
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			int axis = Array.IndexOf(new[] { "localPosition.x", "localPosition.y", "localPosition.z" }, propertyName);
			if (relativePath == "" && type == typeof(Transform) && axis >= 0)
				position[axis] = curve;
		}

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}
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

		// The clips added by name (AddClip).
		private List<AnimationClip> clips = new List<AnimationClip>();
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private AnimationState playing;
		private float playStart;
		// The clip time played to (Step); -1 before its start.
		private float played = -1f;

		// The state of the named clip; null when the component has no clip of that name.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (name == null)
					return null;
				AnimationClip named = clip != null && clip.name == name ? clip : clips.Find(c => c.name == name);
				if (!states.TryGetValue(name, out state) && named != null)
				{
					state = new AnimationState();
					state.clip = named;
					state.wrapMode = named.wrapMode != WrapMode.Default ? named.wrapMode : wrapMode;
					states[name] = state;
				}
				return state;
			}
		}

		// A copy of the clip under that name, for Play.
		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationClip named = (AnimationClip)Instantiate(clip);
			named.name = newName;
			clips.Add(named);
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
			played = -1f;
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

		// A frame of the clip playing (PlayerLoop): the object at its keyed position, the events passed since.
		internal void Step()
		{
			AnimationState state = playing;
			if (state == null)
				return;
			float from = played;
			played = Mathf.Min((Time.time - playStart) * state.speed, state.length);
			Vector3 p = transform.localPosition;
			AnimationCurve[] keyed = state.clip.position;
			transform.localPosition = new Vector3(keyed[0] != null ? keyed[0].Evaluate(played) : p.x,
				keyed[1] != null ? keyed[1].Evaluate(played) : p.y, keyed[2] != null ? keyed[2].Evaluate(played) : p.z);
			foreach (AnimationEvent e in state.clip.events)
			{
				if (e.time > from && e.time <= played && playing == state)
					gameObject.SendMessage(e.functionName);
			}
		}
	}
}
