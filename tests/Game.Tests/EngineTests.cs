using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RalraVex;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The engine stand-in's player loop, through the game's own scripts: scene loads, coroutines, downloads.
	public class EngineTests
	{
		static void StartPlayer()
		{
			PlayerLoop.Reset();
			PlayerLoop.DataFolder = Path.Combine(Path.GetTempPath(), "engine-tests-" + Guid.NewGuid().ToString("N"));
		}

		// Patcher keeps itself over level loads (DontDestroyOnLoad in Awake) and drops its queue on OnLevelWasLoaded.
		[Fact]
		public void LoadSceneKeepsThePatcherAndSendsItOnLevelWasLoaded()
		{
			StartPlayer();
			bool lobbyBuilt = false;
			PlayerLoop.RegisterScene("Lobby", () => lobbyBuilt = true);
			GameObject patcherObject = new GameObject("Patcher");
			Patcher patcher = patcherObject.AddComponent<Patcher>();
			GameObject bootingOnly = new GameObject("BootingPanel");
			patcher.GetFile("http://cdn.example/img/banner.png", "img", null);
			Assert.False(patcher.IsPatchComplete());

			Scene.Lobby.LoadScene();

			Assert.True(lobbyBuilt);
			Assert.Equal("Lobby", Application.loadedLevelName);
			Assert.True(bootingOnly == null);
			Assert.Same(patcher, GameObject.Find("Patcher").GetComponent<Patcher>());
			Assert.True(patcher.IsPatchComplete());
		}

		// Patcher's Update starts its BeginPatch coroutine, which waits on a WWW to the CDN (sent to a local server)
		// and stores the file.
		[Fact]
		public void PatcherCoroutineDownloadsThroughWWW()
		{
			StartPlayer();
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			HttpListener server = new HttpListener();
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			Task.Run(() =>
			{
				HttpListenerContext context = server.GetContext();
				byte[] body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/notice/today.txt" ? "notice of the day" : "?");
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			});
			WWW.HostRedirects["cdn.example"] = "http://127.0.0.1:" + port;
			try
			{
				Patcher patcher = new GameObject("Patcher").AddComponent<Patcher>();
				RecordingListener listener = new RecordingListener();
				string url = "http://cdn.example/notice/today.txt";
				patcher.GetFile(url, "notice", listener);

				// Frames take no time here: give the download some real time between them.
				Assert.True(PlayerLoop.RunUntil(() =>
				{
					Thread.Sleep(10);
					return listener.text != null;
				}, 300));
				Assert.Equal("notice of the day", listener.text);
				Assert.True(patcher.IsValid(url));
				Assert.Equal("notice of the day", File.ReadAllText(patcher.GetPatchInfo(url).localPath));
			}
			finally
			{
				WWW.HostRedirects.Remove("cdn.example");
				server.Stop();
			}
		}

		class RecordingListener : PatchListener
		{
			public string text;

			public void OnPatchComplete(PatchInfo p, WWW www)
			{
				text = www.error == null ? www.text : www.error;
			}

			public void OnPatchProgress(string url, string localPath, WWW www)
			{
			}
		}

		// SplashScreen waits loadSceneTime seconds of game time in a coroutine, then loads the next scene.
		[Fact]
		public void SplashScreenLoadsTheNextSceneAfterItsWait()
		{
			StartPlayer();
			PlayerLoop.RegisterScene("SplashLine", () =>
			{
				UITexture logo = new GameObject("Logo").AddComponent<UITexture>();
				SplashScreen splash = new GameObject("Splash").AddComponent<SplashScreen>();
				splash.logo = logo;
				splash.loadSceneTime = 1f;
				splash.nextScene = Scene.Booting;
			});
			bool bootingBuilt = false;
			PlayerLoop.RegisterScene("Booting", () => bootingBuilt = true);
			Application.LoadLevel("SplashLine");

			PlayerLoop.RunFrames(20);
			Assert.False(bootingBuilt);
			Assert.Equal("SplashLine", Application.loadedLevelName);

			PlayerLoop.RunFrames(15);
			Assert.True(bootingBuilt);
			Assert.Equal("Booting", Application.loadedLevelName);
			Assert.Null(GameObject.Find("Splash"));
		}
	}
}
