// Stand-in for the game's servers: the patch CDN. Under <asset version>/<platform>/ it holds download_list.xml and
// the files it lists (sizes in KB), small and made up: the intro movie, Sound.zip (a bundle per sound), Character.zip (a bundle
// per character) and the TextTable bundle of the tables shipped with the scripts. Bundles are in the engine
// stand-in's AssetBundle format (a zip of named assets).
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Stubs
{
	public partial class GameServer
	{
		public const string ASSET_VERSION = "1_0_4";
		static readonly string[] SOUNDS = { "music_ui", "game_start", "game_jump" };
		static readonly string[] CHARACTERS = { "brown", "cony" };
		static readonly string[] TABLES = { "message_table", "mission_table", "item_table", "bonus_time_table", "tutorial" };

		// each folder's version in download_list.xml; SetPatchVersion raises one
		public readonly Dictionary<string, string> PatchVersions = new Dictionary<string, string>
		{
			{ "Initial", "1.0" }, { "Sound", "1.0" }, { "Character", "1.0" }, { "TextTable", "1.0" },
		};
		private string patchTables;
		private string patchPlatform;

		public void AddPatch(string tablesFolder, string platform)
		{
			patchTables = tablesFolder;
			patchPlatform = platform;
			Dictionary<string, byte[]> sounds = new Dictionary<string, byte[]>();
			foreach (string s in SOUNDS)
				sounds[s + ".asset"] = Zip(new Dictionary<string, byte[]> { { s + ".wav", new byte[44] } });
			Dictionary<string, byte[]> characters = new Dictionary<string, byte[]>();
			foreach (string c in CHARACTERS)
				characters[c + ".asset"] = Zip(new Dictionary<string, byte[]> { { "main.txt", Encoding.UTF8.GetBytes(c) } });
			Dictionary<string, byte[]> tables = new Dictionary<string, byte[]>();
			foreach (string t in TABLES)
				tables[t + ".xls"] = File.ReadAllBytes(Path.Combine(tablesFolder, t + ".xls"));

			StringBuilder list = new StringBuilder("<downloadList count=\"4\">");
			AddPatchFolder(list, "Initial", "intro.wmv", Encoding.UTF8.GetBytes("intro movie"), new[] { "intro.wmv" });
			AddPatchFolder(list, "Sound", "Sound.zip", Zip(sounds), sounds.Keys);
			AddPatchFolder(list, "Character", "Character.zip", Zip(characters), characters.Keys);
			AddPatchFolder(list, "TextTable", "TextTable.asset", Zip(tables), tables.Keys);
			Cdn[ASSET_VERSION + "/" + platform + "/download_list.xml"] = Encoding.UTF8.GetBytes(list.Append("</downloadList>").ToString());
		}

		// raises a folder's version (e.g. "Sound", "1.5"): the list names it again and its file moves to that version
		public void SetPatchVersion(string folder, string version)
		{
			PatchVersions[folder] = version;
			AddPatch(patchTables, patchPlatform);
		}

		private void AddPatchFolder(StringBuilder list, string folder, string file, byte[] data, IEnumerable<string> files)
		{
			string version = PatchVersions[folder];
			Cdn[ASSET_VERSION + "/" + patchPlatform + "/" + version + "/" + folder + "/" + file] = data;
			list.Append("<").Append(folder).Append(" version=\"").Append(version).Append("\" size=\"").Append(data.Length / 1024 + 1).Append("\">");
			foreach (string f in files)
				list.Append("<file>").Append(f).Append("</file>");
			list.Append("</").Append(folder).Append(">");
		}

		private static byte[] Zip(Dictionary<string, byte[]> files)
		{
			MemoryStream ms = new MemoryStream();
			using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
			{
				foreach (KeyValuePair<string, byte[]> f in files)
				{
					using (Stream s = zip.CreateEntry(f.Key).Open())
						s.Write(f.Value, 0, f.Value.Length);
				}
			}
			return ms.ToArray();
		}
	}
}
