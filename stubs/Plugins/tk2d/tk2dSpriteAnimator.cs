// Stand-in for 2D Toolkit: plays a library's clips on the sprite beside it, a frame at a time over the engine's frames.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	[SerializeField]
	private tk2dSpriteAnimation library;
	[SerializeField]
	private int defaultClipId;

	private tk2dSpriteAnimationClip currentClip;
	private float clipTime;

	public tk2dSpriteAnimation Library
	{
		get { return library; }
		set { library = value; }
	}

	public bool Playing
	{
		get { return currentClip != null; }
	}

	// Plays the default clip.
	public void Play()
	{
		if (library != null && defaultClipId >= 0 && defaultClipId < library.clips.Length)
			Play(library.clips[defaultClipId]);
	}

	public void Play(string name)
	{
		if (library != null)
		{
			foreach (tk2dSpriteAnimationClip clip in library.clips)
			{
				if (clip != null && clip.name == name)
				{
					Play(clip);
					return;
				}
			}
		}
		Debug.LogError("Unable to find clip named '" + name + "' in library");
	}

	private void Play(tk2dSpriteAnimationClip clip)
	{
		if (clip.frames.Length == 0)
			return;
		currentClip = clip;
		clipTime = 0f;
		ShowFrame(0);
	}

	public void Stop()
	{
		currentClip = null;
	}

	void Update()
	{
		if (currentClip == null)
			return;
		clipTime += Time.deltaTime;
		int frame = (int)(clipTime * currentClip.fps);
		int count = currentClip.frames.Length;
		if (currentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && frame >= count)
		{
			ShowFrame(count - 1);
			currentClip = null;
			return;
		}
		ShowFrame(frame % count);
	}

	private void ShowFrame(int frame)
	{
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		if (sprite != null)
			sprite.SetSprite(currentClip.frames[frame]);
	}
}
