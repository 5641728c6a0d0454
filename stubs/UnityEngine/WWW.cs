// Stand-in for the Unity engine: WWW, a download. http(s) goes through System.Net.Http on a background task,
// file:// reads the disk; a coroutine yielding it waits until isDone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum ThreadPriority
	{
		Low = 0,
		BelowNormal = 1,
		Normal = 2,
		High = 4,
	}

	public class WWW : IDisposable
	{
		// Host name (or a file's drive, "c:") -> base address ("http://127.0.0.1:5123"): a url on that host goes to
		// the base instead (the CDN addresses are readonly fields in the code).
		public static Dictionary<string, string> HostRedirects = new Dictionary<string, string>();

		static readonly HttpClient client = new HttpClient();

		volatile bool done;
		byte[] data = new byte[0];
		string failure;
		Texture2D downloadedTexture;
		AssetBundle downloadedBundle;

		public WWW(string url)
		{
			this.url = url;
			string target = Redirect(url);
			Task.Run(() => Fetch(target));
		}

		// The address asked for (before a redirect)
		public readonly string url;

		public bool isDone
		{
			get { return done; }
		}

		public float progress
		{
			get { return done ? 1f : 0f; }
		}

		// Null on success; the reason otherwise (an HTTP status of 400 or more is a failure).
		public string error
		{
			get { return done ? failure : null; }
		}

		public byte[] bytes
		{
			get { return done ? data : new byte[0]; }
		}

		public string text
		{
			get { return done ? TextAsset.Decode(data) : ""; }
		}

		// A blank texture of the downloaded image's size.
		public Texture2D texture
		{
			get
			{
				if (downloadedTexture == null)
				{
					downloadedTexture = new Texture2D(2, 2);
					LoadImageIntoTexture(downloadedTexture);
				}
				return downloadedTexture;
			}
		}

		// The download as an AssetBundle in the stand-in's format (see AssetBundle); the same one each time.
		public AssetBundle assetBundle
		{
			get
			{
				if (downloadedBundle == null && done && failure == null)
					downloadedBundle = AssetBundle.FromBytes(data);
				return downloadedBundle;
			}
		}

		public ThreadPriority threadPriority { get; set; } = ThreadPriority.Normal;

		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (done && failure == null)
				tex.LoadImage(data);
		}

		public void Dispose()
		{
		}

		static string Redirect(string url)
		{
			Uri uri;
			string target;
			if (Uri.TryCreate(url, UriKind.Absolute, out uri) && !uri.IsFile && HostRedirects.TryGetValue(uri.Host, out target))
				return target.TrimEnd('/') + uri.PathAndQuery;
			// a file on a drive ("file://c:/svn/bg.asset"): the drive is its host
			if (uri != null && uri.IsFile && uri.AbsolutePath.IndexOf(':') == 1 && HostRedirects.TryGetValue(uri.AbsolutePath.Substring(0, 2), out target))
				return target.TrimEnd('/') + uri.AbsolutePath.Substring(2);
			return url;
		}

		async Task Fetch(string target)
		{
			try
			{
				Uri uri = new Uri(target);
				if (uri.IsFile)
				{
					if (File.Exists(uri.LocalPath))
						data = File.ReadAllBytes(uri.LocalPath);
					else
						failure = "Couldn't open file " + uri.LocalPath;
				}
				else
				{
					using (HttpResponseMessage response = await client.GetAsync(uri))
					{
						data = await response.Content.ReadAsByteArrayAsync();
						if ((int)response.StatusCode >= 400)
							failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			done = true;
		}
	}
}
