// The developer tools' scenes (started with `--scene <name>`): the map loader's menu, the test patcher, the movie
// download of the particle test, the LINE SDK's test menu and the cheat login. Each holds its script and the
// references its fields take, nothing more. The outside hosts they download from are sent to the local stand-in.
using System;
using System.IO;
using System.Xml.Linq;
using UnityEngine;

public static partial class Scenes
{
	// Registers the test scenes; the files that the test patcher's download list names, its sprite patch's bundle
	// and the particle test's movie are served by the CDN stand-in.
	static void ToolScenes(Stubs.GameServer server)
	{
		if (PlayerLoop.ResourcesFolder == null)
			PlayerLoop.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		foreach (XElement download in XElement.Parse(DownloadList().text).Elements())
		{
			Uri url = new Uri(download.Attribute("url").Value);
			WWW.HostRedirects[url.Host] = GameConfig.SERVER;
			server.Cdn[url.AbsolutePath.TrimStart('/')] = new Texture2D(2, 2).EncodeToPNG();
		}
		Uri movie = new Uri(MovieUrl);
		WWW.HostRedirects[movie.Host] = GameConfig.SERVER;
		server.Cdn[Path.GetFileName(movie.AbsolutePath)] = new byte[] { 0, 0, 0, 8, 0x66, 0x74, 0x79, 0x70 };	// an empty "ftyp" box
		WWW.HostRedirects["c:"] = GameConfig.SERVER;	// TestPatcher's sprite patch: a literal in SpritePatch, file://c:/svn/bg.asset

		PlayerLoop.RegisterScene("TestLoadMap", () => { Make("TestLoadMap", null).AddComponent<TestLoadMap>(); Activate(); });
		PlayerLoop.RegisterScene("TestPatcher", TestPatcher);
		PlayerLoop.RegisterScene("TestParticleEffects", TestParticleEffects);
		PlayerLoop.RegisterScene("TestMenu", () => { Make("TestMenu", null).AddComponent<TestMenu>().MenuSkin = new GUISkin(); Activate(); });
		PlayerLoop.RegisterScene("Cheat", Cheat);
		foreach (string map in MapTests)
			PlayerLoop.RegisterScene(map, MainGame);
	}

	// TestParticleEffects' movie (its address is a literal in DownloadMovieFile)
	const string MovieUrl = "http://download.wavetlan.com/SVV/Media/HTTP/MP4/ConvertedFiles/MediaCoder/MediaCoder_test1_1m9s_AVC_VBR_256kbps_640x480_24fps_MPEG2Layer3_CBR_160kbps_Stereo_22050Hz.mp4";

	static TextAsset DownloadList()
	{
		return Resources.Load("ImageURL/initial_download_list") as TextAsset;
	}

	static void TestPatcher()
	{
		TestPatcher test = Make("TestPatcher", null).AddComponent<TestPatcher>();
		GameObject patcher = Make("Patcher", null);
		patcher.AddComponent<AsyncTextureLoader>();
		test.patcher = patcher.AddComponent<Patcher>();
		test.texture = Child<UITexture>("Texture", test.transform);
		test.texture.mainTexture = new Texture2D(64, 64);
		test.initialDownloadList = DownloadList();
		test.sprite = Child<tk2dSprite>("Sprite", test.transform);
		Activate();
	}

	static void TestParticleEffects()
	{
		TestParticleEffects test = Make("TestParticleEffects", null).AddComponent<TestParticleEffects>();
		test.particleEffect = Child<ParticleEffect>("Effect", test.transform);
		test.particleEffect.particleSystem = new ParticleSystem[0];
		Activate();
	}

	// The cheat login: the member number's login, game data and item list, shown on the currency panel. Started in
	// place of the boot, so the item table the item list is read against is loaded here, as the boot does.
	static void Cheat()
	{
		GameData.Init(Table("item_table").bytes);
		Make("Dummy", null).AddComponent<DummyDontDestroyBehaviour>();
		Network();
		Message();
		Currency(null, null);
		Activate();
	}
}
