using UnityEngine;

/// <summary>
/// Instantiate keeping the type, and legacy Animation calls that do nothing when the clip is missing.
/// </summary>
public static class GameObjectExtMethod
{
	public static T Instantiate<T>(this T original) where T : Object
	{
		return (T)Object.Instantiate(original);
	}

	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
	{
		return (T)Object.Instantiate(original, position, rotation);
	}

	public static void PlayEx(this Animation animation)
	{
		if (animation.clip != null)
			animation.Play();
	}

	public static void PlayEx(this Animation animation, string clip)
	{
		if (animation[clip] != null)
			animation.Play(clip);
	}

	public static bool IsPlayingEx(this Animation animation, string clip)
	{
		return animation[clip] != null && animation.IsPlaying(clip);
	}

	public static void CrossFadeEx(this Animation animation, string clip)
	{
		if (animation[clip] != null)
			animation.CrossFade(clip);
	}
}
