/*
 * Boots the game once per session and drives the app from startup to the lobby. Awake keeps a
 * single persistent instance, copies the bundled table bytes and sets language and VSync. On
 * entering the Booting scene, a platform login calls ConnectGameServer, and MoveToLobby then
 * downloads patch content or falls back to local data. OnDownloadComplete0 acts as a gate: only
 * when the initial download, sound and character have all reported does ConnectGameServer0 start
 * the server chain. That chain runs login, an optional login reward, game data, item list, event
 * items and mission data, then plays the intro movie and loads the Lobby scene. Update also counts
 * down the shared energy cooldown and shows download progress.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Linq;

using common.config;
using common.log;
using DaldaRo;
using common.util;

public class BootStrapBehaviour : MonoBehaviour {
	/// <summary>
	/// GamePrefs key marking whether the app has launched before; it decides how VSync is set in
	/// Awake.
	/// </summary>
	public const string VERY_FIRST_LOGIN = "very_first_login";
	public static  Logger log = LogManager.GetLogger(typeof(BootStrapBehaviour));
	public static BootStrapBehaviour Instance {
		get { return Singleton<BootStrapBehaviour>.Instance; }
	}
	public static bool isOffLineMode = false;
	public static bool seenMovie = false;
	public bool offlineCheck = false;
	/// <summary>
	/// When lang differs from this, translation is switched on and a matching font swap is applied.
	/// </summary>
	public SystemLanguage motherLang = SystemLanguage.Korean;
	public SystemLanguage lang       = SystemLanguage.Japanese;
	public TextAsset missionTable;
	public TextAsset messageTable;
	public TextAsset itemTable;
	public TextAsset bonusGameTable;
	public TextAsset tutorialTable;
	/// <summary>
	/// These start as the bundled TextAsset bytes copied in Awake. DownloadTextAssetList replaces
	/// them when patched tables arrive.
	/// </summary>
	private byte[] messageXls = null;
	private byte[] missionXls = null;
	private byte[] itemXls = null;
	private byte[] bonusGameXls = null;
	private byte[] tutorialXls = null;
	public FontChanger[] fontChangers;
	private FontChanger fontChanger;
	/// <summary>
	/// Set once a login response passes its check; MoveToLobby clears it when a new connection
	/// cycle starts.
	/// </summary>
	private bool loginPending = false;
	public bool LoginPending { get { return loginPending; } }
	private bool bPause = false;
	private Transform t;
	/// <summary>
	/// Last real-time stamp seen by Update; 0 means no earlier frame, so the first frame subtracts
	/// nothing.
	/// </summary>
	private float realtime;
	public UILabel progressLabel;
	private float sizePercent;
	private int curDownloadCount;
	private int totalDownloadCount;
	private int percent;
	/// <summary>
	/// Set when an initial download reports equal current and total counts; OnDownloadComplete0
	/// needs it along with loadSound and loadCharacter.
	/// </summary>
	private bool downloadDone;
	public bool initDone = false;
	private bool loadSound;
	private bool loadCharacter;

	void OnEnable() {
		Application.targetFrameRate = 60;
		// When Singleton registration returns false, language setup is skipped for this instance.
		if (false == Singleton<BootStrapBehaviour>.OnEnable(this))
			return;
		SetLanguage();
	}

	private void SetLanguage() {
		if (false == Application.isEditor) {
			lang = GameConfig.GetLanguage();
			// Outside the editor only Japanese, Chinese and Thai are kept; any other device
			// language falls back to English. In the editor the inspector value of lang is used as
			// is.
			if (lang != SystemLanguage.Japanese && lang != SystemLanguage.Chinese && lang != SystemLanguage.Thai) {
				lang = SystemLanguage.English;
			}
		}
		if (motherLang != lang) {
			MessagePool.Instance.SetTranslation(motherLang, lang);
			// The first FontChanger whose lang matches is applied; OnDisable reverts it when this
			// singleton unregisters.
			foreach (FontChanger font in fontChangers) {
				if (lang == font.lang) {
					fontChanger = font;
					break;
				}
			}
			if (null != fontChanger) {
				fontChanger.Commit();
			}
		}
		LangSwitch.SetLanguage(lang);
		Translator.lang = lang;
	}

	void OnDisable() {
		if (true == Singleton<BootStrapBehaviour>.OnDisable(this)) {
			if (null != fontChanger)
				fontChanger.Revert();
		}
	}

	// Use this for initialization
	void Awake () {
		// Only the first instance runs setup; any later copy, for example one from reloading the
		// boot scene, destroys its own GameObject.
		if (Instance == null) {
			Input.multiTouchEnabled = false;
			t = transform;
			DontDestroyOnLoad(gameObject);
			messageXls = messageTable.bytes;
			missionXls = missionTable.bytes;
			itemXls = itemTable.bytes;
			bonusGameXls = bonusGameTable.bytes;
			tutorialXls = tutorialTable.bytes;
			SetLanguage();
			if (!Build.isReleaseBuild) {
				isOffLineMode = offlineCheck;
				if (isOffLineMode) {
					InitDownloadContents();
					UserAccount.InitLocal();
				}
			}
			if (!Build.isReleaseBuild) {
				NetUtil.Create(UnityEngine.Debug.Log);
			}
			// On the very first launch the pref defaults to true, is cleared, and VSync is set
			// from IsLowGeneration. Later launches use the inverse of ConfigPopup.IsHighSpec.
			if (GamePrefs.GetBool(VERY_FIRST_LOGIN, true)) {
				GamePrefs.SetBool(VERY_FIRST_LOGIN, false);
				ConfigPopup.SetVSync(IsLowGeneration());
			}
			else {
				ConfigPopup.SetVSync(!ConfigPopup.IsHighSpec());
			}

			if (Build.isBuild) {
				Application.runInBackground = false;
			}

		} else {
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		float elapsed = Time.realtimeSinceStartup;
		if (realtime != 0f) {
			// Real elapsed time is used, so the energy cooldown keeps counting down on any scene
			// and regardless of time scale. Max(…, 0) keeps a backward clock step from adding
			// time.
			UserAccount.EnergyCooltime -= Mathf.Max(elapsed - realtime, 0f);
		}
		realtime = elapsed;

		UpdateDownloadPrgress();
	}
	
	void OnLevelWasLoaded(int level) {
		if (Instance != this)
			return;
		// Entering the Booting scene starts the platform login, whose callback begins the
		// connect-and-download flow. Any other scene only requests the one-time notice.
		if (Application.loadedLevelName == Scene.Booting.ToString()) {
			LineManager.Instance.Login(ConnectGameServer);
		}
		else {
			LineManager.Instance.RequestOneTimeNotice(null);
		}
	}

	void OnClick_Offline() {
		isOffLineMode = true;
		ConnectGameServer(true);
	}

	private void MoveToLobby() {
		LineManager.Instance.RequestSCC();
		loginPending = false;
		log.Debug("Move to lobby1");
		// Skipped when the Lobby is already loaded or a scene load is under way, so repeated
		// connects do not restart downloads.
		if (Application.loadedLevelName != "Lobby" && !Application.isLoadingLevel) {
			log.Debug("Move to lobby2");
			if (GameConfig.DOWNLOAD_ASSET) {
				PatchManager.GetInstance().DownloadInitialFile(OnDownloadComplete, OnDownloadComplete0, SetProgress, DownloadTextAssetList);
			}
			else {
				InitDownloadContents();	
			}
		}
	}

	private void InitDownloadContents() {
		// The empty map makes every subsystem initialise from the bundled bytes. The three calls
		// that follow satisfy the OnDownloadComplete0 gate: (0,0,0,true) sets downloadDone because
		// 0 equals 0, then sound and character report in turn.
		DownloadTextAssetList(new System.Collections.Generic.Dictionary<string, TextAsset>());
		OnDownloadComplete(0, 0, 0, true);
		OnDownloadComplete0(DownloadType.Sound);
		OnDownloadComplete0(DownloadType.Character);
	}

	public void ConnectGameServer(bool reconnected) {
		// The reconnected flag is only logged; both paths go through MoveToLobby.
		log.Debug("Connect GameServer({0})", reconnected);
		MoveToLobby();
	}

	private void ConnectGameServer0() {
		if (isOffLineMode) {
			UserAccount.InitLocal();
			LoadLobby();
		} else {
			LineManager.Instance.RequestOneTimeNotice(ResponseNotice);
		}
	}

	private void ResponseNotice(string encryptedInfo) {
		WPLogin.Request(encryptedInfo, Recv_Login);
	}

	private void Recv_Login(AsyncHttpCommand<ReqLogin, ResLogin> cmd) {
		// This verification error is handled before PreCheck: it logs out of the platform, and
		// ResponseLogout logs in again, which restarts ConnectGameServer.
		if (null != cmd.res && ErrorMsg.GetErrorIndex(cmd.res.result) == ErrorIndex.LINE_PLATFORM_USER_VERIFY_FAIL) {
			LineManager.Instance.RequestLogOut(ResponseLogout);
			return;
		}
		if (!WPLogin.PreCheck(cmd, Recv_Login)) return;
		loginPending = true;
		UserAccount.LoadDataWithCMD(cmd);
		// A first login of the day detours through the login reward request before continuing with
		// game data.
		if (UserAccount.IsTodayFirstLogin) {
			WPLoginReward.Request(Recv_LoginReward);
		}
		else
			WPGetGameDataNRanking.Request(Recv_GetGameDataNRanking);
	}

	private void Recv_LoginReward(AsyncHttpCommand<ReqLoginReward, ResLoginReward> cmd) {
		if (!WPLoginReward.PreCheck(cmd, Recv_LoginReward)) return;
		UserAccount.loginReward = cmd.res.questReward;
		WPGetGameDataNRanking.Request(Recv_GetGameDataNRanking);
	}

	private void ResponseLogout(string param) {
		LineManager.Instance.Login(ConnectGameServer);
	}

	private void Recv_GetGameDataNRanking(AsyncHttpCommand<ReqGetGameDataNRanking, ResGetGameDataNRanking> cmd) {
		if (!WPGetGameDataNRanking.PreCheck(cmd, Recv_GetGameDataNRanking)) return;
		UserAccount.LoadDataWithCMD(cmd);
		WPGetItemList.Request(Recv_GetItemList);
	}

	private void Recv_GetItemList(AsyncHttpCommand<ReqGetItemList, ResGetItemList> cmd) {
		if (!WPGetItemList.PreCheck(cmd, Recv_GetItemList)) return;
		UserAccount.LoadDataWithCMD(cmd);
		// When ALL_CHAR_PET is set in the config, every character and pet is added to the account
		// before missions are reset.
		if (GameConfig.ALL_CHAR_PET) {
			UserAccount.AddAllCharPet();
		}
		MissionManager.Reset(missionXls);
		WPEventItemList.Request(Recv_EventItemList);
	}

	private void Recv_EventItemList(AsyncHttpCommand<ReqEventItemList, ResEventItemList> cmd) {
		if (!WPEventItemList.PreCheck(cmd, Recv_EventItemList)) return;
		SetFreePlayChar(cmd.res.freeExperienceItemList);
		SetHotItems(cmd.res.hotItemList);
		SetEventItems(cmd.res.slotMachineEventList);
		// The lobby loads only after mission data returns from the server.
		MissionManager.Instance.RequestServerData(LoadLobby);
	}

	private void LoadLobby() {
		PlayMovie();
		Scene_Method.LoadSceneAsync(Scene.Lobby);
	}

	private void SetEventItems(System.Collections.Generic.List<SlotMachineEvent> items) {
		foreach (SlotMachineEvent data in items) {
			var itemId = data.resultType.ToItemId();
			if (itemId.IsPet()) {
				var petInfo = GameData.GetPetInfo(itemId);
				// Only pet results get an event; ruby slot machines get the ruby summon icon and
				// every other slot type the coin summon icon.
				var type = data.slotType == SlotMachineType.SLOT_CHASER_RUBY ? ItemEventType.icon_ruby_summon : ItemEventType.icon_coin_summon;
				petInfo.SetEvent(type, DateTime.Parse(data.fromDate), DateTime.Parse(data.toDate), data.multiple);
			}
		}
	}

	private void SetHotItems(System.Collections.Generic.List<HotItem> items) {
		foreach (HotItem data in items) {
			var itemId = (ITEM_ID)data.itemId;
			// Items that are not pets come back as null from the as-cast and are skipped. A date
			// that fails to parse is logged and the loop moves on to the next item.
			var itemInfo = GameData.GetItemInfo(itemId) as PetInfo;
			if (itemInfo is PetInfo) {
				try {
					itemInfo.SetEvent(ItemEventType.icon_hot, DateTime.Parse(data.fromDate), DateTime.Parse(data.toDate), 1);
				}
				catch (Exception e) {
					log.Error(e.Message, e);
				}
			}
		}
	}

	private void SetFreePlayChar(System.Collections.Generic.List<FreeExperienceItem> freeItems) {
		var todayFreeMode = true;
		// Every listed pet gets its sale product. Only the first one, in list order, that the user
		// neither owns nor has free-played becomes today's free character. For example, with [A
		// owned, B, C], B is chosen and C is not.
		foreach (FreeExperienceItem data in freeItems) {
			var itemId = (ITEM_ID)data.itemId;
			var petInfo = GameData.GetItemInfo(itemId) as PetInfo;
			if (petInfo is PetInfo) {
				petInfo.saleProduct = data.product;
			}
			// 무료체험은 하루에 한 펫만
			if (todayFreeMode && UserAccount.GetUserCharData(itemId) == null && !UserAccount.IsCharFreePlayed(itemId)) {
				UserAccount.SetTodayFreePlayChar(itemId);
				todayFreeMode = false;
			}
		}
	}

	public void PlayMovie0() {
		string moviePath = PatchManager.GetInstance().moviePath;
		if (!string.IsNullOrEmpty(moviePath)) {
			string path = Patcher.GetLocalURL(moviePath);
			Handheld.PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
		}
		// The pref is set even when no movie path exists, so the movie is never attempted again on
		// later launches.
		GamePrefs.SetBool("PlayMovie", true);
	}

	private void PlayMovie() {
		// The static flag blocks a replay within this session; the "PlayMovie" pref blocks it
		// across launches.
		if (!seenMovie) {
			bool played = GamePrefs.GetBool("PlayMovie", false);
			if (!played) {
				seenMovie = true;
				PlayMovie0();
			}
		}
	}

	private void UpdateDownloadPrgress() {
		if (null != progressLabel && Application.loadedLevelName == Scene.Booting.ToString()) {
			// The larger of the stored percent and the patcher's live progress is shown, capped at
			// 100. Until progress is above 0 the label is left untouched.
			float p = Mathf.Max(sizePercent, PatchManager.GetInstance().GetProgress());
			if (p > 0f) {
				float cp0 = Mathf.Min(100f, p);
				progressLabel.text = GetProgressString(curDownloadCount, totalDownloadCount, cp0);
			}
		}
	}

	private string GetProgressString(int curCount, int totalCount, float sizePercent) {
		// The percent is truncated, not rounded. For example, 99.9 with 3 of 10 files gives "99%",
		// a new line, then "(3/10)".
		int percent = (int)sizePercent;
		percent = Mathf.Min(100, percent);
		StringBuilder sb = new StringBuilder();
		sb.Append(percent).AppendLine("%");
		sb.Append("(");
		sb.Append(curCount);
		sb.Append("/");
		sb.Append(totalCount)
		.Append(")");

		return sb.ToString();
	}

	public void OnDownloadComplete(int curCount, int totalCount, float sizePercent, bool loadOnlyLocal) {
		if (null != progressLabel) {
			// The label is cleared when there was nothing to download or only local content was
			// loaded.
			if (totalCount == 0 || loadOnlyLocal) {
				progressLabel.text = string.Empty;
			}
			else {
				SetProgress(curCount, totalCount, sizePercent);
			}
		}
		if (curCount == totalCount) {
			downloadDone = true;
		}
		// Reports the Initial type, which sets no flag of its own but re-checks the gate, since
		// sound or character may already have reported.
		OnDownloadComplete0(DownloadType.Initial);
	}

	public void SetProgress(int curCount, int totalCount, float sizePercent) {
		// Stored so that Update keeps redrawing the latest counts while PatchManager's live
		// progress grows.
		this.sizePercent = sizePercent;
		curDownloadCount = curCount;
		totalDownloadCount = totalCount;
		progressLabel.text = GetProgressString(curCount, totalCount, sizePercent);
	}

	public void OnDownloadComplete0(DownloadType type) {
		if (type == DownloadType.Sound) {
			loadSound = true;
		}
		else if (type == DownloadType.Character) {
			loadCharacter = true;
		}
		// Once all three have reported, the sound and character flags are cleared so a later round
		// must report both again. downloadDone stays set.
		if (downloadDone && loadSound && loadCharacter && null != PatchManager.GetInstance()) {
			PatchManager.GetInstance().checkPatchDone = false;
			loadCharacter = false;
			loadSound = false;
			ConnectGameServer0();
		}
	}

	private void DownloadTextAssetList(System.Collections.Generic.Dictionary<string, TextAsset> textTableMap) {
		// Unknown keys are ignored, and any table missing from the map keeps the bytes it already
		// had.
		foreach (string key in textTableMap.Keys) {
			TextAsset textTable = textTableMap[key];
			if (key == "message_table") {
				messageXls = textTable.bytes;
			} else if (key == "mission_table") {
				missionXls = textTable.bytes;
			} else if (key == "tutorial") {
				tutorialXls = textTable.bytes;
			} else if (key == "item_table") {
				itemXls = textTable.bytes;
			} else if (key == "bonus_time_table") {
				bonusGameXls = textTable.bytes;
			}
		}
		MessagePool.Instance.Init(messageXls);
		MissionManager.Instance.Init(missionXls);
		GameData.Init(itemXls);
		BonusTime.Init(bonusGameXls);
		GameData.InitTutorial(tutorialXls);
		// Language is applied again after the message pool and other tables are reinitialised.
		SetLanguage();
	}

	public static bool IsLowGeneration() {
		// Always returns false in this code, so a first launch passes false to SetVSync.
		bool low = false;
		return low;
	}

	void OnApplicationPause(bool pause) {
		if (pause == false) {
			// On resume only the one-time notice is requested, with no callback.
			LineManager.Instance.RequestOneTimeNotice(null);
		}
		if (UserAccount.memberNo == 0) return;
	}
}
