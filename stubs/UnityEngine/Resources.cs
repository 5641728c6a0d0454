// Stand-in for the Unity engine: Resources, loading assets from PlayerLoop.ResourcesFolder and from those the host
// registers (PlayerLoop.RegisterResource: prefabs). A file there is an asset by its path without extension: text
// and data files give a TextAsset, images a blank Texture2D, a .prefab a prefab (see Prefab); what the stand-in
// can't make (a material) is missing, and a missing asset is null as in Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		// the host's assets by path, kept through PlayerLoop.Reset as the registered scenes are
		internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object found;
			if (registered.TryGetValue(path, out found) && systemTypeInstance.IsInstanceOfType(found))
				return found;
			if (PlayerLoop.ResourcesFolder == null)
				return null;
			string full = Path.Combine(PlayerLoop.ResourcesFolder, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
				return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(full))
					continue;
				Object asset = LoadFile(file);
				if (asset != null && systemTypeInstance.IsInstanceOfType(asset))
					return asset;
			}
			return null;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> list = new List<Object>();
			foreach (KeyValuePair<string, Object> r in registered)
			{
				if (Path.GetDirectoryName(r.Key) == path && systemTypeInstance.IsInstanceOfType(r.Value))
					list.Add(r.Value);
			}
			if (PlayerLoop.ResourcesFolder == null)
				return list.ToArray();
			string dir = Path.Combine(PlayerLoop.ResourcesFolder, path);
			if (!Directory.Exists(dir))
				return list.ToArray();
			foreach (string file in Directory.GetFiles(dir))
			{
				Object asset = LoadFile(file);
				if (asset != null && systemTypeInstance.IsInstanceOfType(asset))
					list.Add(asset);
			}
			return list.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation operation = new AsyncOperation();
			operation.Finish();
			return operation;
		}

		// The same file gives the same asset, until PlayerLoop.Reset.
		static Object LoadFile(string file)
		{
			Object asset;
			if (loaded.TryGetValue(file, out asset) && asset != null)
				return asset;
			asset = AssetFromBytes(Path.GetFileName(file), File.ReadAllBytes(file));
			if (asset != null)
				loaded[file] = asset;
			return asset;
		}

		// The asset a named file stands for (also the entries of an AssetBundle); null for what can't be made.
		internal static Object AssetFromBytes(string fileName, byte[] bytes)
		{
			string name = Path.GetFileNameWithoutExtension(fileName);
			switch (Path.GetExtension(fileName).ToLowerInvariant())
			{
				case ".txt":
				case ".bytes":
				case ".xml":
				case ".xls":
					return new TextAsset(bytes, name);
				case ".png":
				case ".jpg":
					Texture2D texture = new Texture2D(2, 2);
					texture.LoadImage(bytes);
					texture.name = name;
					return texture;
				case ".wav":
				case ".ogg":
				case ".mp3":
					AudioClip clip = new AudioClip();
					clip.name = name;
					return clip;
				case ".prefab":
					return Prefab.FromJson(bytes);
				default:
					return null;
			}
		}

		internal static void Clear()
		{
			loaded.Clear();
		}
	}
}
