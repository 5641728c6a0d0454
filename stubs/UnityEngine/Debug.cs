// Stand-in for the Unity engine: Debug, printing to the console.
using System;

namespace UnityEngine
{
	public sealed class Debug
	{
		// A development build, as the Editor and a development player are; a release build's paths with false.
		public static bool isDebugBuild = true;

		public static void Log(object message)
		{
			Write("", message, null);
		}

		public static void LogWarning(object message)
		{
			Write("Warning: ", message, null);
		}

		public static void LogWarning(object message, Object context)
		{
			Write("Warning: ", message, context);
		}

		public static void LogError(object message)
		{
			Write("Error: ", message, null);
		}

		public static void LogError(object message, Object context)
		{
			Write("Error: ", message, context);
		}

		public static void LogException(Exception exception)
		{
			Write("Exception: ", exception, null);
		}

		public static void LogException(Exception exception, Object context)
		{
			Write("Exception: ", exception, context);
		}

		// Nothing is drawn.
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}

		static void Write(string level, object message, Object context)
		{
			string text = level + (message == null ? "Null" : message.ToString());
			if ((object)context != null)
				text += " (" + context.name + ")";
			Console.WriteLine(text);
		}
	}
}
