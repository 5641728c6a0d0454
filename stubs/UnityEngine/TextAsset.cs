// Stand-in for the Unity engine: TextAsset, a text or binary file as an asset.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;

		// For the host (serialized references) and the loaders.
		public TextAsset(byte[] bytes, string name)
		{
			data = bytes;
			this.name = name;
		}

		public byte[] bytes
		{
			get { return data; }
		}

		public string text
		{
			get { return Decode(data); }
		}

		// UTF-8, without a byte order mark.
		internal static string Decode(byte[] bytes)
		{
			if (bytes == null)
				return "";
			int skip = bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF ? 3 : 0;
			return Encoding.UTF8.GetString(bytes, skip, bytes.Length - skip);
		}
	}
}
