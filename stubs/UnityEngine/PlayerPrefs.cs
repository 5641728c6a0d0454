// Stand-in for the Unity engine: PlayerPrefs, kept in a file under PlayerLoop.DataFolder (read on first use,
// written on Save and when the player quits).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		// key -> [kind ("i" or "s"), value]
		static Dictionary<string, string[]> prefs;

		static string FilePath
		{
			get { return Path.Combine(PlayerLoop.DataFolder, "PlayerPrefs.json"); }
		}

		static Dictionary<string, string[]> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string[]>();
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			string value = Get(key, "i");
			return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key, string defaultValue)
		{
			string value = Get(key, "s");
			return value == null ? defaultValue : value;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = new string[] { "i", value.ToString(CultureInfo.InvariantCulture) };
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = new string[] { "s", value };
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
		}

		// A value of another kind reads as missing, as in Unity.
		static string Get(string key, string kind)
		{
			string[] entry;
			return Prefs.TryGetValue(key, out entry) && entry[0] == kind ? entry[1] : null;
		}

		// PlayerLoop.Reset: nothing in memory; the next use reads the file again, as at the player's next start.
		internal static void Clear()
		{
			prefs = null;
		}
	}
}
