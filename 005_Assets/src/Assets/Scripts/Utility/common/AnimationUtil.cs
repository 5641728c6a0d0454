using System;
using System.Collections;
using UnityEngine;

namespace common
{
	public static class AnimationUtil
	{
		/// <summary>
		/// Plays a legacy Animation clip while the game is paused (Time.timeScale = 0) by stepping it with real time,
		/// then calls onEnd. Run it as a coroutine.
		/// </summary>
		public static IEnumerator PlayIgnoreScale(Animation animation, string clip, Action onEnd)
		{
			AnimationState state = animation[clip];
			if (state != null)
			{
				animation.Play(clip);
				float start = Time.realtimeSinceStartup;
				while (state.time < state.length)
				{
					yield return null;
					state.time = Time.realtimeSinceStartup - start;
					animation.Sample();
				}
			}
			if (onEnd != null)
				onEnd();
		}
	}
}
