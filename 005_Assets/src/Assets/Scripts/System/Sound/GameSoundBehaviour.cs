using UnityEngine;
using GameDefine;

// The game's sound player, keyed by GameDefine.GameSound: sound effects (PlaySound), effects that must be heard
// (PlayPriorSound), the background music (PlayBGM/StopBGM) and one looping effect (PlayLoop/StopLoop).
// It plays through three AudioSources on its object (effects, music, loop), each sound the clip of its name in
// SoundResManager (a sound not downloaded plays nothing). Sound and music on/off are ConfigPopup's settings,
// read at start, which mute the effects and loop or the music; SetMute silences all (debug menu).
public class GameSoundBehaviour : MonoBehaviour
{
	public static GameSoundBehaviour Instance
	{
		get { return common.util.Singleton<GameSoundBehaviour>.Instance; }
	}

	private AudioSource effects;
	private AudioSource music;
	private AudioSource loopSource;
	private bool paused;
	private bool mute;
	private bool sfxMute;
	private bool bgmMute;

	void Awake()
	{
		effects = gameObject.AddComponent<AudioSource>();
		music = gameObject.AddComponent<AudioSource>();
		music.loop = true;
		loopSource = gameObject.AddComponent<AudioSource>();
		loopSource.loop = true;
		sfxMute = !ConfigPopup.IsSfx();
		bgmMute = !ConfigPopup.IsBgm();
		UpdateMute();
	}

	void OnEnable()
	{
		common.util.Singleton<GameSoundBehaviour>.OnEnable(this);
	}

	void OnDisable()
	{
		common.util.Singleton<GameSoundBehaviour>.OnDisable(this);
	}

	private void UpdateMute()
	{
		effects.mute = mute || sfxMute;
		loopSource.mute = mute || sfxMute;
		music.mute = mute || bgmMute;
	}

	public void PlaySound(GameSound sound)
	{
		PlaySound(sound, 1f, null);
	}

	public void PlaySound(GameSound sound, float volume)
	{
		PlaySound(sound, volume, null);
	}

	// volume scales the effect; source is where it is heard from (all is heard here).
	public void PlaySound(GameSound sound, float volume, GameObject source)
	{
		if (effects.mute || volume <= 0f)
			return;

		AudioClip clip = SoundResManager.Instance.Get(sound);
		if (clip != null)
			effects.PlayOneShot(clip, volume);
	}

	// Heard at full volume over the effects.
	public void PlayPriorSound(GameSound sound)
	{
		PlaySound(sound, 1f, null);
	}

	public void PlayBGM(GameSound sound)
	{
		music.clip = SoundResManager.Instance.Get(sound);
		music.Play();
		if (paused)
			loopSource.Play();
		paused = false;
	}

	public void StopBGM()
	{
		music.Stop();
	}

	public void PlayLoop(GameSound sound)
	{
		loopSource.clip = SoundResManager.Instance.Get(sound);
		if (paused)
			return;

		loopSource.Play();
	}

	public void StopLoop()
	{
		loopSource.Stop();
		loopSource.clip = null;
	}

	// Holds the music and the loop until the next PlayBGM.
	public void PauseSound()
	{
		paused = true;
		music.Pause();
		loopSource.Pause();
	}

	public bool IsMute()
	{
		return mute;
	}

	public void SetMute(bool mute)
	{
		this.mute = mute;
		UpdateMute();
	}

	public void SetSfxMute(bool mute)
	{
		sfxMute = mute;
		UpdateMute();
	}

	public void SetBgmMute(bool mute)
	{
		bgmMute = mute;
		UpdateMute();
	}
}
