using System;
using UnityEngine;

namespace common.util
{
	/// <summary>
	/// A timer running on the frames: when it runs out it calls its callback, or without one sends OnTimerEnd to
	/// its GameObject; with repeat it starts over.
	/// </summary>
	public class TimerControl : MonoBehaviour
	{
		public float time;
		public bool repeat;
		private Action callback;
		private float remain;
		private bool running;

		public static TimerControl CreateTimer(GameObject owner, Action callback, float time)
		{
			TimerControl timer = owner.AddComponent<TimerControl>();
			timer.callback = callback;
			timer.time = time;
			return timer;
		}

		public void StartTimer()
		{
			StartTimer(time);
		}

		public void StartTimer(float time)
		{
			this.time = time;
			remain = time;
			running = true;
		}

		void Update()
		{
			if (!running)
				return;
			remain -= Time.deltaTime;
			if (remain > 0f)
				return;
			if (repeat)
				remain += time;
			else
				running = false;
			if (callback != null)
				callback();
			else
				SendMessage("OnTimerEnd");
		}
	}
}
