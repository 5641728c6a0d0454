// Stand-in for the Unity engine: Time, the clock that PlayerLoop.Frame() moves on.
namespace UnityEngine
{
	public sealed class Time
	{
		static float scale = 1f;
		static float frameDelta;
		internal static bool inFixedStep;
		internal static float fixedTime;

		// The game time of the last frame (scaled by timeScale); in FixedUpdate, the fixed step.
		public static float deltaTime
		{
			get { return inFixedStep ? fixedDeltaTime : frameDelta; }
		}

		public static float smoothDeltaTime
		{
			get { return deltaTime; }
		}

		public static float unscaledDeltaTime { get; private set; }

		public static float fixedDeltaTime { get; private set; } = 0.02f;
		public static float time { get; private set; }
		// Unscaled time since the start, moved on by the frames.
		public static float realtimeSinceStartup { get; private set; }
		internal static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; }
		}

		internal static void Advance(float frameTime)
		{
			frameCount++;
			unscaledDeltaTime = frameTime;
			frameDelta = frameTime * scale;
			time += frameDelta;
			realtimeSinceStartup += frameTime;
		}

		internal static void Reset()
		{
			scale = 1f;
			frameDelta = 0f;
			unscaledDeltaTime = 0f;
			fixedTime = 0f;
			time = 0f;
			realtimeSinceStartup = 0f;
			frameCount = 0;
			fixedDeltaTime = 0.02f;
		}
	}
}
