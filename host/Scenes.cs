// The scenes' objects, as the Unity player would build them from the scene files: for each scene the code loads,
// its scripts and the serialized references their fields hold, nothing more. Also what the player's settings hold:
// the game server and CDN addresses pointed at the local stand-in, and its user's record kept in the data folder.
using System;
using System.IO;
using UnityEngine;

public static partial class Scenes
{
	// BootStrapBehaviour's inspector check "offlineCheck"
	public static bool Offline;

	// The tables shipped with the scripts, 005_Assets/Tables (one copy: the Booting scene's TextAssets and the CDN's TextTable bundle).
	public static string Tables = Path.Combine(AppContext.BaseDirectory, "Tables");

	// Starts the server stand-in and points the game's settings at it; registers the scenes.
	public static Stubs.GameServer Start()
	{
		Stubs.GameServer server = new Stubs.GameServer();
		server.UserFile = Path.Combine(PlayerLoop.DataFolder, "GameServerUser.json");	// the same folder, the same user
		server.Start();
		server.AddPatch(Tables, RuntimePlatform.Android.ToString());
		GameConfig.SERVER = server.Url.TrimEnd('/');
		Uri cdn = new Uri(PatchManager.CDN_URL_ALPHA);
		WWW.HostRedirects[cdn.Host] = GameConfig.SERVER;
		PartyClient(server.Party);
		PlayerLoop.RegisterScene(Scene.SplashLine.ToString(), () => Splash(Scene.SplashToast));
		PlayerLoop.RegisterScene(Scene.SplashToast.ToString(), () => Splash(Scene.Booting));
		PlayerLoop.RegisterScene(Scene.Booting.ToString(), Booting);
		PlayerLoop.RegisterScene(Scene.Reconnect.ToString(), Reconnect);
		PlayerLoop.RegisterScene(Scene.Lobby.ToString(), Lobby);
		PlayerLoop.RegisterScene(Scene.MainGame_Result.ToString(), MainGameResult);
		PlayerLoop.RegisterScene(Scene.tutorial.ToString(), Tutorial);
		PlayerLoop.RegisterScene(Scene.MainGame.ToString(), MainGame);
		PlayerLoop.RegisterScene(Scene.LoadingMainGame.ToString(), LoadingMainGame);
		PlayerLoop.RegisterScene(Scene.LoadingLobby.ToString(), LoadingLobby);
		ResourcePrefabs();
		ToolScenes(server);
		return server;
	}

	static void Splash(Scene next)
	{
		SplashScreen splash = Make("Splash", null).AddComponent<SplashScreen>();
		splash.loadSceneTime = 1f;
		splash.nextScene = next;
		splash.logo = Make("Logo", splash.transform).AddComponent<UITexture>();
		Activate();
	}

	static void Booting()
	{
		// the patch manager wakes first: the offline boot's Awake hands its contents on to it
		GameObject patch = Make("PatchManager", null);
		patch.AddComponent<AsyncTextureLoader>();
		patch.AddComponent<PatchManager>().patcher = patch.AddComponent<Patcher>();
		BootStrapBehaviour boot = Make("BootStrap", null).AddComponent<BootStrapBehaviour>();
		boot.offlineCheck = Offline;
		boot.messageTable = Table("message_table");
		boot.missionTable = Table("mission_table");
		boot.itemTable = Table("item_table");
		boot.bonusGameTable = Table("bonus_time_table");
		boot.tutorialTable = Table("tutorial");
		boot.fontChangers = new FontChanger[0];
		boot.progressLabel = Make("Progress", boot.transform).AddComponent<UILabel>();

		Network();
		Message();
		GameObject quit = Make("QuitPopup", null);
		quit.AddComponent<QuitPopup>().popup = Panel<PopupBehaviour>("Popup", quit.transform);
		Make("BackBtnManager", null).AddComponent<BackBtnManager>();
		Activate();
	}

	static void Reconnect()
	{
		ReconnectSceneBehaviour reconnect = Make("Reconnect", null).AddComponent<ReconnectSceneBehaviour>();
		reconnect.exitButton = Make("Exit", reconnect.transform);
		Message();
		Activate();
	}

	// The web packets' controller and the "communicating..." spinner, which each scene that sends requests holds.
	static void Network()
	{
		Make("WebPacketController", null).AddComponent<WebPacketController>();
		NetworkPanelBehaviour network = Make("NetworkPanel", null).AddComponent<NetworkPanelBehaviour>();
		network.spinner = Make("Spinner", network.transform);
	}

	static void Message()
	{
		GameObject message = Make("MessagePopup", null);
		message.AddComponent<MessagePopup>().popup = Panel<PopupBehaviour>("Popup", message.transform);
	}

	// The popup that asks OK or Cancel (a retry, a purchase), in the scenes that ask.
	static void Confirm()
	{
		GameObject confirm = Make("ConfirmPopup", null);
		confirm.AddComponent<ConfirmPopup>().popup = Panel<PopupBehaviour>("Popup", confirm.transform);
	}

	static TextAsset Table(string name)
	{
		return new TextAsset(File.ReadAllBytes(Path.Combine(Tables, name + ".xls")), name);
	}

	// Objects are built inactive, their fields set, then activated together, as a scene's are deserialized
	// before their Awake.
	static readonly System.Collections.Generic.List<GameObject> built = new System.Collections.Generic.List<GameObject>();

	static GameObject Make(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		if (parent == null)
		{
			go.SetActive(false);
			built.Add(go);
		}
		else
			go.transform.parent = parent;
		return go;
	}

	static void Activate()
	{
		GameObject[] roots = built.ToArray();
		built.Clear();
		foreach (GameObject go in roots)
			go.SetActive(true);
	}
}
