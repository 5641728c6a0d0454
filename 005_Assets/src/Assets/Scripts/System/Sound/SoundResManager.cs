using System.Collections.Generic;
using UnityEngine;
using GameDefine;

// The downloaded sound clips by name (PatchManager adds them after the sound patch). Play sounds the clip of a
// GameDefine.GameSound, when it has been downloaded, through GameSoundBehaviour.
public class SoundResManager
{
	private static SoundResManager instance;

	public static SoundResManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SoundResManager();
			}
			return instance;
		}
	}

	private Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

	public void Add(AudioClip clip)
	{
		clips[clip.name] = clip;
	}

	public void Clear()
	{
		clips.Clear();
	}

	// The clip of the sound, or null when it wasn't downloaded.
	public AudioClip Get(GameSound sound)
	{
		AudioClip clip;
		clips.TryGetValue(sound.ToString(), out clip);
		return clip;
	}

	public void Play(GameSound sound)
	{
		if (!clips.ContainsKey(sound.ToString()) || GameSoundBehaviour.Instance == null)
			return;

		GameSoundBehaviour.Instance.PlaySound(sound);
	}
}
