using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The engine stand-in's player loop, through the game's own scripts: scene loads and coroutines.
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
