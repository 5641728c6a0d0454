// Stand-in for the game's servers: the patch CDN. Under <asset version>/<platform>/ it holds download_list.xml and
// the files it lists (sizes in KB), small and made up: the intro movie, Sound.zip (a bundle per sound), Character.zip (a bundle
// per character and pet, its main asset the prefab of that name), the CollectionData bundle (the sprite collections
// and animation libraries the game's VariousData names, a prefab each) and the TextTable bundle of the tables
// shipped with the scripts. Bundles are in the engine stand-in's AssetBundle format (a zip of named assets; a
// prefab is JSON, blank art).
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
		// GameData.GetCharFileName of the item table's characters and pets
		static readonly string[] CHARACTERS = { "Brown40000", "Cony41000", "Cony41003", "Moon42000", "James43000", "Pet44000", "Pet44018", "Pet44019" };
		static readonly string[] TABLES = { "message_table", "mission_table", "item_table", "bonus_time_table", "tutorial" };

		// each folder's version in download_list.xml; SetPatchVersion raises one
		public readonly Dictionary<string, string> PatchVersions = new Dictionary<string, string>
		{
			{ "Initial", "1.0" }, { "Sound", "1.0" }, { "Character", "1.0" }, { "CollectionData", "1.0" }, { "TextTable", "1.0" },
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
				characters[c + ".asset"] = Zip(new Dictionary<string, byte[]> { { c + ".prefab", CharacterPrefab(c) } });
			Dictionary<string, byte[]> collections = new Dictionary<string, byte[]>();
			foreach (KeyValuePair<string, List<string>> c in Collections())
				collections[c.Key + ".prefab"] = CollectionPrefab(c.Key, c.Value);
			Dictionary<string, byte[]> tables = new Dictionary<string, byte[]>();
			foreach (string t in TABLES)
				tables[t + ".xls"] = File.ReadAllBytes(Path.Combine(tablesFolder, t + ".xls"));

			StringBuilder list = new StringBuilder("<downloadList count=\"5\">");
			AddPatchFolder(list, "Initial", "intro.wmv", Encoding.UTF8.GetBytes("intro movie"), new[] { "intro.wmv" });
			AddPatchFolder(list, "Sound", "Sound.zip", Zip(sounds), sounds.Keys);
			AddPatchFolder(list, "Character", "Character.zip", Zip(characters), characters.Keys);
			AddPatchFolder(list, "CollectionData", "CollectionData.asset", Zip(collections), collections.Keys);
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

		// A character's prefab: its bone animation (data, an atlas with its material) and a renderer with the material.
		private static byte[] CharacterPrefab(string name)
		{
			string material = "{\"name\": \"" + name + "\"}";
			return Encoding.UTF8.GetBytes("{\"name\": \"" + name + "\", \"components\": ["
				+ "{\"type\": \"SmoothMoves.BoneAnimation\", \"animationData\": {\"name\": \"" + name + "\"}, "
				+ "\"textureAtlases\": [{\"name\": \"" + name + "\", \"material\": " + material + "}]}, "
				+ "{\"type\": \"UnityEngine.MeshRenderer\", \"sharedMaterial\": " + material + "}]}");
		}

		// The collections VariousData names, each with the sprites named with it (in pairs: collection, sprite).
		public static SortedDictionary<string, List<string>> Collections()
		{
			SortedDictionary<string, List<string>> collections = new SortedDictionary<string, List<string>>();
			VariousData data = new VariousData();
			data.InitObjTypeImageChange();
			foreach (common.util.MultiSortedDictionary<VariousData.Map_Mode, string> byMode in data.ObjTypeImageChangeDataList.Values)
			{
				foreach (VariousData.Map_Mode mode in byMode.keys)
				{
					List<string> pairs = byMode[mode];
					for (int i = 0; i + 1 < pairs.Count; i += 2)
					{
						if (!collections.ContainsKey(pairs[i]))
							collections[pairs[i]] = new List<string>();
						if (!collections[pairs[i]].Contains(pairs[i + 1]))
							collections[pairs[i]].Add(pairs[i + 1]);
					}
				}
			}
			// and the items' sprites Candy and Jewel set by name: the candy of each star upgrade level, the special ones
			List<string> items = collections["InGameobject1_coin,star,fever"];
			for (int level = 0; level <= LevelUpItemInfo.MAX_LEVEL; level++)
				items.Add("Candy_Lv" + level);
			items.AddRange(new[] { "BronzeCoin", "Candy_Special_01", "Candy_Special_02", "omamori" });
			return collections;
		}

		// A sprite collection (its sprites by name), or for an "...Anim" name an animation library (a clip per
		// name, as AniObstacle plays it: the name and "1")
		private static byte[] CollectionPrefab(string name, List<string> sprites)
		{
			StringBuilder json = new StringBuilder("{\"name\": \"").Append(name).Append("\", \"components\": [{\"type\": ");
			bool anim = name.EndsWith("Anim");
			json.Append(anim ? "\"tk2dSpriteAnimation\", \"clips\": [" : "\"tk2dSpriteCollectionData\", \"spriteDefinitions\": [");
			for (int i = 0; i < sprites.Count; i++)
				json.Append(i > 0 ? ", " : "").Append("{\"name\": \"").Append(sprites[i]).Append(anim ? "1\", \"frames\": [0]}" : "\"}");
			return Encoding.UTF8.GetBytes(json.Append("]}]}").ToString());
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
