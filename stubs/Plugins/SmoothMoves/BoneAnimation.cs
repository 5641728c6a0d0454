// Stand-in for SmoothMoves: a bone animation playing its clips like Unity's legacy Animation, over the engine's frames.
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	public class BoneAnimation : MonoBehaviour
	{
		public BoneAnimationData animationData;
		public TextureAtlas[] textureAtlases = new TextureAtlas[0];

		private List<AnimationStateSM> states;

		public bool isPlaying
		{
			get
			{
				foreach (AnimationStateSM state in States)
				{
					if (state.enabled)
						return true;
				}
				return false;
			}
		}

		public AnimationStateSM this[int index]
		{
			get
			{
				while (States.Count <= index)
					States.Add(new AnimationStateSM(States.Count.ToString(), 1f, WrapMode.Default));
				return States[index];
			}
		}

		public AnimationStateSM this[string name]
		{
			get
			{
				foreach (AnimationStateSM state in States)
				{
					if (state.name == name)
						return state;
				}
				AnimationStateSM added = new AnimationStateSM(name, 1f, WrapMode.Default);
				States.Add(added);
				return added;
			}
		}

		// The clips of animationData; a clip the data doesn't have plays for one second.
		private List<AnimationStateSM> States
		{
			get
			{
				if (states == null)
				{
					states = new List<AnimationStateSM>();
					if (animationData != null)
					{
						foreach (AnimationClipSM clip in animationData.animationClips)
							states.Add(new AnimationStateSM(clip.animationName, clip.length, clip.wrapMode));
					}
				}
				return states;
			}
		}

		public void Play(int index)
		{
			Play(this[index]);
		}

		public void Play(string name)
		{
			Play(this[name]);
		}

		// Fading is not drawn: the clip takes over at once.
		public void CrossFade(string name)
		{
			Play(this[name]);
		}

		public void CrossFade(string name, float fadeLength)
		{
			Play(this[name]);
		}

		public void CrossFade(int index)
		{
			Play(this[index]);
		}

		public bool IsPlaying(int index)
		{
			return this[index].enabled;
		}

		public bool IsPlaying(string name)
		{
			return this[name].enabled;
		}

		// A playing clip goes on from where it is; the other clips of its layer stop.
		private void Play(AnimationStateSM clip)
		{
			foreach (AnimationStateSM state in States)
			{
				if (state != clip && state.layer == clip.layer && state.enabled)
				{
					state.enabled = false;
					state.time = 0f;
				}
			}
			clip.enabled = true;
		}

		// The bone of that name among the children, made if the animation has none.
		public Transform GetBoneTransform(string boneName)
		{
			Transform bone = Find(transform, boneName);
			if (bone == null)
			{
				bone = new GameObject(boneName).transform;
				bone.parent = transform;
				bone.localPosition = Vector3.zero;
			}
			return bone;
		}

		private static Transform Find(Transform parent, string name)
		{
			foreach (Transform child in parent)
			{
				if (child.name == name)
					return child;
				Transform found = Find(child, name);
				if (found != null)
					return found;
			}
			return null;
		}

		void Update()
		{
			foreach (AnimationStateSM state in States)
			{
				if (!state.enabled)
					continue;
				state.time += Time.deltaTime * state.speed;
				if (state.time < state.length)
					continue;
				if (state.wrapMode == WrapMode.Loop)
				{
					state.time %= state.length;
				}
				else
				{
					state.enabled = false;
					state.time = 0f;
				}
			}
		}
	}

	// A clip's state in its animation.
	public class AnimationStateSM
	{
		public string name;
		public float time;
		public float speed = 1f;
		public float length;
		public int layer;
		public WrapMode wrapMode;
		public bool enabled;

		public AnimationStateSM(string name, float length, WrapMode wrapMode)
		{
			this.name = name;
			this.length = length;
			this.wrapMode = wrapMode;
		}
	}

	// The animation's data: its clips.
	public class BoneAnimationData : ScriptableObject
	{
		public List<AnimationClipSM> animationClips = new List<AnimationClipSM>();
	}

	[System.Serializable]
	public class AnimationClipSM
	{
		public string animationName;
		public float length = 1f;
		public WrapMode wrapMode = WrapMode.Loop;
	}

	// A texture atlas of the animation's sprites, with its material.
	public class TextureAtlas : ScriptableObject
	{
		public Material material;
	}
}
