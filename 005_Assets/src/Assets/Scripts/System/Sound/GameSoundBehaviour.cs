using System.Collections.Generic;
using UnityEngine;
using GameDefine;

// The game's sound player, keyed by GameDefine.GameSound: sound effects (PlaySound), effects that must be heard
// (PlayPriorSound), the background music (PlayBGM/StopBGM) and one looping effect (PlayLoop/StopLoop).
// Sound and music on/off are ConfigPopup's settings, read at start; SetMute silences all (debug menu).
// There is no audio device here: it keeps what plays.
public class GameSoundBehaviour : MonoBehaviour
{
	public static GameSoundBehaviour Instance
	{
		get { return common.util.Singleton<GameSoundBehaviour>.Instance; }
	}

	// The effects heard, in order.
	public List<GameSound> played = new List<GameSound>();

	private GameSound? bgm;
	private GameSound? loop;
	private bool paused;
	private bool mute;
	private bool sfxMute;
	private bool bgmMute;

	void Awake()
	{
		sfxMute = !ConfigPopup.IsSfx();
		bgmMute = !ConfigPopup.IsBgm();
	}

	void OnEnable()
	{
		common.util.Singleton<GameSoundBehaviour>.OnEnable(this);
	}

	void OnDisable()
	{
		common.util.Singleton<GameSoundBehaviour>.OnDisable(this);
	}

	// The music heard now, or null.
	public GameSound? BGM
	{
		get { return (mute || bgmMute || paused) ? null : bgm; }
	}

	// The loop heard now, or null.
	public GameSound? Loop
	{
		get { return (mute || sfxMute || paused) ? null : loop; }
	}

	public void PlaySound(GameSound sound)
	{
		PlaySound(sound, 1f, null);
	}

	public void PlaySound(GameSound sound, float volume)
	{
		PlaySound(sound, volume, null);
	}

	// volume scales the effect; source is where it is heard from.
	public void PlaySound(GameSound sound, float volume, GameObject source)
	{
		if (mute || sfxMute || volume <= 0f)
			return;

		played.Add(sound);
	}

	// On the priority channel (boost, reborn ...), heard over the effects.
	public void PlayPriorSound(GameSound sound)
	{
		if (mute || sfxMute)
			return;

		played.Add(sound);
	}

	public void PlayBGM(GameSound sound)
	{
		bgm = sound;
		paused = false;
	}

	public void StopBGM()
	{
		bgm = null;
	}

	public void PlayLoop(GameSound sound)
	{
		loop = sound;
	}

	public void StopLoop()
	{
		loop = null;
	}

	// Holds the music and the loop until the next PlayBGM.
	public void PauseSound()
	{
		paused = true;
	}

	public bool IsMute()
	{
		return mute;
	}

	public void SetMute(bool mute)
	{
		this.mute = mute;
	}

	public void SetSfxMute(bool mute)
	{
		sfxMute = mute;
	}

	public void SetBgmMute(bool mute)
	{
		bgmMute = mute;
	}
}
