// Stand-in for 2D Toolkit: a library of sprite animation clips, and a clip (its frames' sprite ids, fps, wrap mode).
using UnityEngine;

public class tk2dSpriteAnimation : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
}

[System.Serializable]
public class tk2dSpriteAnimationClip
{
	public enum WrapMode
	{
		Loop,
		Once,
	}

	public string name;
	public int[] frames = new int[0];
	public float fps = 30f;
	public WrapMode wrapMode = WrapMode.Loop;
}
