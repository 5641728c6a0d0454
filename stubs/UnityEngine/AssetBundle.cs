// Stand-in for the Unity engine: AssetBundle (Unity 4 API). The stand-in's bundle format is a zip archive of
// named files; an entry is an asset by its name without extension (see Resources for the kinds), the main asset
// is the entry named "main", or else the first.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		readonly List<KeyValuePair<string, byte[]>> entries = new List<KeyValuePair<string, byte[]>>();
		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// Null (and an error logged) when the bytes are not a bundle.
		internal static AssetBundle FromBytes(byte[] bytes)
		{
			AssetBundle bundle = new AssetBundle();
			try
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
				{
					foreach (ZipArchiveEntry entry in zip.Entries)
					{
						if (entry.FullName.EndsWith("/"))
							continue;
						MemoryStream data = new MemoryStream();
						using (Stream s = entry.Open())
							s.CopyTo(data);
						bundle.entries.Add(new KeyValuePair<string, byte[]>(entry.FullName, data.ToArray()));
					}
				}
			}
			catch (InvalidDataException)
			{
				Debug.LogError("The AssetBundle can't be loaded: its data is not a bundle.");
				return null;
			}
			return bundle;
		}

		public Object mainAsset
		{
			get
			{
				foreach (KeyValuePair<string, byte[]> e in entries)
				{
					if (Path.GetFileNameWithoutExtension(e.Key) == "main")
						return Asset(e.Key, e.Value);
				}
				return entries.Count > 0 ? Asset(entries[0].Key, entries[0].Value) : null;
			}
		}

		public Object Load(string name)
		{
			foreach (KeyValuePair<string, byte[]> e in entries)
			{
				if (Path.GetFileNameWithoutExtension(e.Key) == name)
					return Asset(e.Key, e.Value);
			}
			return null;
		}

		// Frees the bundle; with true, the assets loaded from it are destroyed too.
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
			{
				foreach (Object asset in loaded.Values)
					DestroyImmediate(asset, true);
			}
			loaded.Clear();
			entries.Clear();
		}

		Object Asset(string entryName, byte[] bytes)
		{
			Object asset;
			if (!loaded.TryGetValue(entryName, out asset))
			{
				asset = Resources.AssetFromBytes(entryName, bytes);
				loaded[entryName] = asset;
			}
			return asset;
		}
	}
}
