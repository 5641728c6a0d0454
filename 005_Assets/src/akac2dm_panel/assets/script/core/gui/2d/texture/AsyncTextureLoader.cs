using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Loads textures one after another over frames (with WWW from their URL, or from the finished WWW given), puts
// each on its UITexture or Material and tells the TexListener (also when loading failed: with width and height 0).
// compress/mipmap ask for the GPU form of the texture, which the textures made here have none of.
public class AsyncTextureLoader : MonoBehaviour {
	private class Entry {
		public string name;
		public string url;
		public WWW www;
		public UITexture tex;
		public Material mat;
		public TexListener l;
	}

	private Queue<Entry> queue = new Queue<Entry>();
	private bool loading;

	public void Add(string name, string url, WWW www, UITexture tex, bool compress, bool mipmap, TexListener l) {
		Add(new Entry { name = name, url = url, www = www, tex = tex, l = l });
	}

	public void Add(string name, string url, Material mat, bool compress, bool mipmap, TexListener l) {
		Add(new Entry { name = name, url = url, mat = mat, l = l });
	}

	private void Add(Entry entry) {
		queue.Enqueue(entry);
		if (!loading)
			StartCoroutine(Load());
	}

	private IEnumerator Load() {
		loading = true;
		while (queue.Count > 0) {
			Entry entry = queue.Dequeue();
			WWW www = entry.www;
			if (www == null || !www.isDone || !string.IsNullOrEmpty(www.error))
				www = new WWW(entry.url);
			yield return www;
			int width = 0;
			int height = 0;
			if (string.IsNullOrEmpty(www.error)) {
				Texture2D texture = www.texture;
				texture.name = entry.name;
				width = texture.width;
				height = texture.height;
				if (entry.tex != null)
					entry.tex.mainTexture = texture;
				else if (entry.mat != null)
					entry.mat.mainTexture = texture;
			}
			if (entry.l != null)
				entry.l.OnTextureLoaded(entry.tex, width, height);
			yield return null;
		}
		loading = false;
	}
}
