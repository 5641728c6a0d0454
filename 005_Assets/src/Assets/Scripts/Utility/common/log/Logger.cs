using System;

namespace common.log
{
	/// <summary>
	/// Leveled logger named after its class; prints through UnityEngine.Debug.
	/// </summary>
	public class Logger
	{
		private readonly string name;

		public Logger(string name)
		{
			this.name = name;
		}

		public void Debug(string format, params object[] args)
		{
			UnityEngine.Debug.Log(Format("DEBUG", format, args));
		}

		public void Info(string format, params object[] args)
		{
			UnityEngine.Debug.Log(Format("INFO", format, args));
		}

		public void Warn(string format, params object[] args)
		{
			UnityEngine.Debug.LogWarning(Format("WARN", format, args));
		}

		public void Error(string format, params object[] args)
		{
			UnityEngine.Debug.LogError(Format("ERROR", format, args));
		}

		public void Error(Exception e, string message)
		{
			UnityEngine.Debug.LogError(Format("ERROR", message, null) + "\n" + e);
		}

		// The message alone when there are no arguments (it may hold braces), else formatted with them.
		private string Format(string level, string format, object[] args)
		{
			string text = (args == null || args.Length == 0) ? format : string.Format(format, args);
			return level + " " + name + " - " + text;
		}
	}

	public static class LogManager
	{
		public static Logger GetLogger(Type type)
		{
			return new Logger(type.Name);
		}
	}
}
