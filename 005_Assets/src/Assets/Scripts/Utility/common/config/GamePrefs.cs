using System;
using UnityEngine;

namespace common.config
{
	/// <summary>
	/// Typed game settings kept in PlayerPrefs; each change is saved at once.
	/// </summary>
	public static class GamePrefs
	{
		public static bool GetBool(string key, bool defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
		}

		public static void SetBool(string key, bool value)
		{
			SetInt(key, value ? 1 : 0);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
			PlayerPrefs.Save();
		}

		public static string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
			PlayerPrefs.Save();
		}

		// Enums are kept by name.
		public static T GetEnum<T>(string key, T defaultValue) where T : struct
		{
			T value;
			return Enum.TryParse(PlayerPrefs.GetString(key, defaultValue.ToString()), out value) ? value : defaultValue;
		}

		public static void SetEnum<T>(string key, T value)
		{
			SetString(key, value.ToString());
		}
	}
}
