// Stand-in for the Unity engine: Input, KeyCode, Touch and TouchPhase. No device: the host queues key presses
// (Input.PressKey) and may set touches.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Tab = 9,
		Escape = 27,
		Space = 32,
		Alpha0 = 48,
		Alpha1 = 49,
		Alpha2 = 50,
		A = 97,
		D = 100,
		E = 101,
		F = 102,
		Q = 113,
		R = 114,
		S = 115,
		T = 116,
		W = 119,
		Y = 121,
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
	}

	public sealed class Input
	{
		static List<KeyCode> queued = new List<KeyCode>();
		static List<KeyCode> down = new List<KeyCode>();
		static List<KeyCode> up = new List<KeyCode>();

		// For the host: the key goes down in the next frame and up in the one after.
		public static void PressKey(KeyCode key)
		{
			queued.Add(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		// Empty unless the host sets them.
		public static Touch[] touches { get; set; } = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool multiTouchEnabled { get; set; } = true;

		internal static void NextFrame()
		{
			up = down;
			down = queued;
			queued = new List<KeyCode>();
		}

		internal static void Reset()
		{
			queued.Clear();
			down.Clear();
			up.Clear();
			touches = new Touch[0];
		}
	}
}
