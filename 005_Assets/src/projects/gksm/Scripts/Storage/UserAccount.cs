/*
 * Holds the signed-in player's state in static fields: level and experience, scores, login flags,
 * tokens, owned characters, pets and counted items, and the ranking list. Server responses come in
 * through the LoadDataWithCMD overloads. Each one first checks the response, then either copies
 * fields or passes item lists to SetItems and SetItem, which file each item by its id into the
 * character, pet or in-game item dictionary. A free-play trial adds a character and an optional
 * pet and overrides the selected ids until ClearFreePlayCharacter removes them and restores any
 * pet it displaced. In offline mode, InitLocal seeds the state from GamePrefs and Save writes it
 * back. The file also declares sequential-layout packet classes whose first field is a code byte.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using common.config;
using DaldaRo;
using common.log;
using common;


public static class UserAccount
{
	public static common.log.Logger log = LogManager.GetLogger (typeof(UserAccount));

	public const int MAX_LEVEL = 30;
	/// <summary>
	/// Energy cap. UseEnergy starts the refill timestamp only when energy sits exactly at this
	/// value, and InitLocal fills energy to it.
	/// </summary>
	public const int MAX_ENERGY = 5;
	public const int ENERGY_COOL_TIME = 600;
	/// <summary>
	/// GamePrefs keys that Save writes and InitLocal reads for the selected character and pet.
	/// </summary>
	public const string PREF_CHAR_KEY = "SelectedGameCharID";
	public const string PREF_PET_KEY = "SelectedGamePetID";
	
	private static RSAInt level = new RSAInt();
	private static RSAInt exp = new RSAInt();
	private static RSAInt maxExp = new RSAInt();
	private static RSAInt prevMaxExp = new RSAInt();
	private static RSAInt bestScore = new RSAInt();
	private static RSAInt weekBestScore = new RSAInt();
	
	public static RSAInt nextWeekBestScore = new RSAInt();
	
	public static string nickName = "þ•ê¼ªòÛ¿á±¢åææïì¦ë";
	public static string profileURL = string.Empty;

	//current status
	public static RSAInt todayActivePoint = new RSAInt();

	/// <summary>
	/// The player's own data for a pet that a trial pet replaced, taken from petCollection.Get
	/// before removal. ClearFreePlayCharacter puts it back. A second SetFreePlayChar with a pet
	/// before clearing overwrites it.
	/// </summary>
	static UserPetData petDataBackup;

	/// <summary>
	/// The getter prefers the trial id. The setter writes only the owned selection, so assigning
	/// during a trial changes nothing visible until the trial is cleared. Example: selected A and
	/// trial B returns B; after the clear it returns A again.
	/// </summary>
	public static ITEM_ID SelectedGameCharID {
		get { return tryCharId == ITEM_ID.NONE ? selectedCharID : tryCharId; }
		set {selectedCharID = value;}
	}

	public static ITEM_ID SelectedGamePetID {
		get { return tryPetId == ITEM_ID.NONE ? selectedPetID : tryPetId; }
		set {selectedPetID = value;}
	}

	/// <summary>
	/// NONE means no trial is running. SetFreePlayChar and ClearFreePlayCharacter set and reset
	/// these two ids.
	/// </summary>
	static ITEM_ID tryCharId = ITEM_ID.NONE;
	static ITEM_ID tryPetId = ITEM_ID.NONE;

	static ITEM_ID selectedCharID = ITEM_ID.NONE;
	static ITEM_ID selectedPetID = ITEM_ID.NONE;

	/// <summary>
	/// The trial character that ClearFreePlayCharacter just removed. It stays set, and
	/// IsTryCharReturn stays true, until ClearTryCharReturn runs.
	/// </summary>
	public static ITEM_ID preTryCharId = ITEM_ID.NONE;

	/// <summary>
	/// Key prefix. Appending a character's Code() gives one "already tried" flag per character.
	/// </summary>
	static	string PREF_CHAR_TRIED = "___ct__ii";
	static string PREF_TODAY_FREE_CHAR = "___td__fc";

	public static SortedDictionary<ITEM_ID, ItemShortData> usedItemList = new SortedDictionary<ITEM_ID, ItemShortData>();
	public static List<ItemShortData> acquireItemList = new List<ItemShortData>();
	public static List<CharItemShortData> characterItemList = new List<CharItemShortData>();

	/// <summary>
	/// The item-list load replaces these three dictionaries wholesale, so any reference taken
	/// earlier stops tracking updates.
	/// </summary>
	private static Dictionary<ITEM_ID, UserCharData> characterCollection = new Dictionary<ITEM_ID, UserCharData>();
	private static Dictionary<ITEM_ID, UserPetData> petCollection = new Dictionary<ITEM_ID, UserPetData>();
	private static Dictionary<ITEM_ID, InGameItemData> inGameItems = new Dictionary<ITEM_ID, InGameItemData>();
	
	public static List<RankingData> myRankingList = new List<RankingData>();
	public static List<LineFriendInfo> friends4Inviting = new List<LineFriendInfo>();

	public static readonly int MAX_INVITATION_COUNT = 20;
	public static int todayInviteCount = 0;
	public static int totalInviteCount = 0;

	// message list for registering 
	public static List<MessageInfo> messageList = new List<MessageInfo>();
	
	// login type
	public static LoginType loginType = LoginType.LINE_USER;

	// line login token
	public static string txid = "0";
	public static string mid = "0";
	public static string accessToken = "0";

	// server login token
	public static long memberNo = 0;
	public static string sessionToken = "0";

	public static string gameToken;

	
	//Error
	public static int errCode = 0;
	public static string errMsg;

	static RSABool isWeekFirstLogin = new RSABool();
	static RSABool isTodayFirstLogin = new RSABool();	
	static RSABool isLineMessageReceive = new RSABool ();
	static RSAInt continusLogin = new RSAInt();
	static RSAInt weekLoginCount = new RSAInt();
	
	public static List<QuestReward> loginReward = new List<QuestReward>();

	// for  time
	static long lastFreeItemTime;
	static long lastLoginDate;
	/// <summary>
	/// Server clock minus local clock, in ticks, measured at login. Now() adds it back to the local
	/// time.
	/// </summary>
	static long serverTimeDelta;
	
	static float energyCooltime;

	public static MissionCounter missionCounter = new MissionCounter ();	
	
	public static int BestScore{
		get { return bestScore.Value;}
		set { bestScore.Value = value;}
	}

	public static int WeekBestScore {
		get { return weekBestScore.Value;}
		set { weekBestScore.Value = value;}
	}

	public static int NextWeekBestScore{
		get { return nextWeekBestScore.Value;}
		set { nextWeekBestScore.Value = value;}
	}

	public static int TodayActivePoint {
		get { return todayActivePoint.Value; }
		set { todayActivePoint.Value = value; }
	}
		
	/// <summary>
	/// Reads the per-character flag that SetFreePlayChar stores. It is false for a character that
	/// was never tried.
	/// </summary>
	public static bool IsCharFreePlayed(ITEM_ID charId) {
		return GamePrefs.GetBool ( (PREF_CHAR_TRIED + charId.Code ()), false); 
	}

	public static void SetTodayFreePlayChar(ITEM_ID charId) {
		GamePrefs.SetEnum (PREF_TODAY_FREE_CHAR, charId);
	}

	/// <summary>
	/// Returns the stored id only while the player does not own that character. An owned character
	/// or an empty preference gives NONE.
	/// </summary>
	public static ITEM_ID GetTodayFreePlayChar() {
		ITEM_ID charId = GamePrefs.GetEnum (PREF_TODAY_FREE_CHAR, ITEM_ID.NONE);
		if (charId != ITEM_ID.NONE) {
			if (GetUserCharData(charId) == null) {
				return charId;
			}
		}
		return ITEM_ID.NONE;
	}

	/// <summary>
	/// The tried flag is stored before the items are added. The trial character goes in at level 8
	/// through the add path. For a pet, the owned entry is backed up and removed first, so the
	/// level-8 trial pet is built fresh instead of updating the owned one.
	/// </summary>
	public static void SetFreePlayChar(ITEM_ID charId, ITEM_ID petId) {
		tryCharId = charId;
		tryPetId = petId;
		
		GamePrefs.SetBool (PREF_CHAR_TRIED + charId.Code(), true);	

		AddItem (new UserItem(charId) {level = 8});
		if (petId != ITEM_ID.NONE) {
			petDataBackup = petCollection.Get (petId);
			petCollection.Remove (petId);
			AddItem (new UserItem(petId) {level = 8});
		}
	}
	
	public static bool IsTryCharReturn(){
		return preTryCharId != ITEM_ID.NONE;
	}
	
	public static void ClearTryCharReturn(){
		preTryCharId = ITEM_ID.NONE;
	}

	/// <summary>
	/// Records the trial character in preTryCharId, then removes the trial entries. The backed-up
	/// pet is re-added with Add, which succeeds because the trial pet under the same id was removed
	/// on the line before.
	/// </summary>
	public static void ClearFreePlayCharacter() {
		if (tryCharId != ITEM_ID.NONE) {
			preTryCharId = tryCharId;
			characterCollection.Remove (tryCharId);
			tryCharId = ITEM_ID.NONE;
		}

		if (tryPetId != ITEM_ID.NONE) {
			petCollection.Remove (tryPetId);
			tryPetId = ITEM_ID.NONE;
			if (petDataBackup != null) {
				petCollection.Add (petDataBackup.itemId, petDataBackup);
				petDataBackup = null;				
			}
		}
	}

	public static bool IsFreePlay() {
		return tryCharId != ITEM_ID.NONE;
	}
	
	public static int Level {
		get { return level.Value;	}
		set { level.Value = value;	}	
	}
	
	public static int Exp {
		get { return exp.Value;	}
		set { exp.Value = value;}	
	}           
	
	public static int MaxExp {
		get { return maxExp.Value;	}
		set { maxExp.Value = value;}	
	}	
	
	public static int PrevMaxExp {
		get { return prevMaxExp.Value;}	
		set { prevMaxExp.Value = value;}	
	}

	/// <summary>
	/// Progress within the current level. Example: PrevMaxExp 100, MaxExp 300, Exp 150 gives 50 /
	/// 200 = 0.25. A zero span returns 0 instead of dividing by zero.
	/// </summary>
	public static float ExpRatio {
		get {
			int max = MaxExp - PrevMaxExp;
			if (max == 0) {
				return 0f;
			}
			return (float)(Exp - PrevMaxExp) / (float)(MaxExp - PrevMaxExp);
		}
	}	
	
	/// <summary>
	/// Counts are read through GetInGameItemData, which creates and caches a zero-count entry for
	/// an id not seen before.
	/// </summary>
	public static int Gold{
		get { return GetItemCount (ITEM_ID.GAME_MONEY); }	
	}
	
	/// <summary>
	/// Free and paid ruby are separate items; this returns their sum.
	/// </summary>
	public static int Ruby{
		get { return GetItemCount(ITEM_ID.FREE_RUBY) + GetItemCount(ITEM_ID.PAID_RUBY);}	
	}
	
	public static int Energy{
		get { return GetItemCount(ITEM_ID.ENERGY);}
	}	
	
	public static int ActivePoint{
		get { return GetItemCount(ITEM_ID.ACTIVE_POINT);}
	}

	public static bool IsWeekFirstLogin {
		get{ return isWeekFirstLogin.Value; }
		set{ isWeekFirstLogin.Value = value; }
	}

	public static bool IsTodayFirstLogin {
		get{ return isTodayFirstLogin.Value;}
		set{ isTodayFirstLogin.Value = value;}
	}
	
	public static bool IsLineMessageReceive {
		get{ return isLineMessageReceive.Value;}	
		set{ isLineMessageReceive.Value = value;}	
	}
	
	public static long LastFreeItemTime {
		get{ return lastFreeItemTime; }
		set{ lastFreeItemTime = value; }
	}

	public static long LastLoginDate {
		get{ return lastLoginDate;}
		set{ lastLoginDate = value;}
	}
	
	public static long ServerTimeDelta {
		get { return serverTimeDelta;}
		set { serverTimeDelta = value;}
	}
	
	public static int WeekLoginCount {
		get{ return weekLoginCount.Value; }
		set{ weekLoginCount.Value = value;}
	}
	
	public static int ContinuousLogin {
		get{ return continusLogin.Value;}
		set{ continusLogin.Value = value;}
	}	

	public static float EnergyCooltime {
		get{ return energyCooltime;}
		set{ energyCooltime = value;}
	}	
	
	/// <summary>
	/// Looks up SelectedGameCharID, so during a trial it returns the trial character. It returns
	/// null when that id is not in the collection.
	/// </summary>
	public static UserCharData GetUserCharData() {	
		UserCharData result = null;
		if (characterCollection.TryGetValue(SelectedGameCharID, out result)){
			return result;
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns a new sorted list, ordered by UserCharData's own comparison. Changing the list does
	/// not change the collection.
	/// </summary>
	public static List<UserCharData> GetAllUserCharData() {
		List<UserCharData> result = new List<UserCharData>(characterCollection.Values);
		result.Sort();
		return result;
	}	
	
	public static UserPetData GetUserPetData() {	
		UserPetData result = null;
		if (petCollection.TryGetValue(SelectedGamePetID, out result)){
			return result;
		}
		return null;	
	}
	
	public static List<UserPetData> GetAllUserPetData() {
		List<UserPetData> result = new List<UserPetData>(petCollection.Values);
		result.Sort();
		return result;
	}
	
	public static List<InGameItemData> GetAllItemData() {
		return new List<InGameItemData>(inGameItems.Values);
	}	

	public static UserCharData GetUserCharData(ITEM_ID itemId) {
		UserCharData result = null;

		if (characterCollection.TryGetValue (itemId, out result)) {
			return result;
		}

		return null;
	}
	
	public static UserPetData GetUserPetData(ITEM_ID itemId) {	
		UserPetData result = null;
		
		if (petCollection.TryGetValue(itemId, out result)){
			return result;
		}
		return null;
	}
	
	//////////////////////////////////////////
	//  load from WEB
	//////////////////////////////////////////
	public static void LoadDataWithCMD(AsyncHttpCommand<ReqLogin, ResLogin> cmd) {
		// Returns without changing anything when WebCheck.NullCheck returns true.
		if (WebCheck.NullCheck("/api/login", cmd, cmd.res))
			return;

		// The mission counter is reset before any login data is applied.
		GameInfo.GetInstance ().ResetMissionCounter ();

		memberNo		= cmd.res.memberNo;
		sessionToken 	= cmd.res.sessionToken;
		mid				= cmd.res.mid;

		IsWeekFirstLogin = cmd.res.weekFirstLogin;
		// When the config flag is on, the weekly first-login flag is forced to true, whatever the
		// server sent. The daily flag below works the same way.
		if (GameConfig.WEEK_REWARD) {
			IsWeekFirstLogin = true;
		}

		WeekLoginCount = cmd.res.weekLoginCount;
		EnergyCooltime = cmd.res.cooltimeSecond;  
		
		IsTodayFirstLogin = cmd.res.firstLoginToday;
		if (GameConfig.DAILY_REWARD) {
			IsTodayFirstLogin = true;
		}

		ContinuousLogin = cmd.res.continuousPresent;
		IsLineMessageReceive = cmd.res.lineMessageReceive;
		
		// DateTime.Parse uses the current culture and throws FormatException on a string it cannot
		// parse, which stops the remaining fields from being set.
		LastFreeItemTime = System.DateTime.Parse (cmd.res.lastFreeItemTime).Ticks;
		LastLoginDate = System.DateTime.Parse (cmd.res.lastLoginDate).Ticks;
		
		// Example: server time 10:00:05 with local time 10:00:00 gives a delta of 5 s, which is
		// 50,000,000 ticks.
		ServerTimeDelta = System.DateTime.Parse (cmd.res.serverCurrentTime).Ticks - System.DateTime.Now.Ticks;
	}

	/// <summary>
	/// Local time shifted to the server clock. Before the login load the delta is 0, so this is
	/// plain local time.
	/// </summary>
	public static long Now() {
		return System.DateTime.Now.Ticks + ServerTimeDelta;
	}

	public static void LoadDataWithCMD(AsyncHttpCommand<ReqGetGameDataNRanking, ResGetGameDataNRanking> cmd) {
		if (WebCheck.NullCheck("/api/gameData/getGameDataAndRanking",cmd, cmd.res))
			return;
		
		LoadDataWithCMD (cmd.res);
	}

	/// <summary>
	/// The nickname and profile URL come from the ranking entry whose id equals memberNo, so the
	/// login load must set memberNo first. With no match, both keep their previous values. The
	/// ranking list is rebuilt in the order the server sent it.
	/// </summary>
	public static void LoadDataWithCMD(ResGetGameDataNRanking res) {
		Exp = res.exp;
		Level = res.level;
		MaxExp = res.nextLevelExp;
		PrevMaxExp = res.prevLevelExp;

		BestScore = (int)res.maxPoint;
		WeekBestScore = res.weekBestScore;

		myRankingList.Clear();

		foreach(RankingData ranker in res.rankingList) {
			if (ranker.id == memberNo) {
				UserAccount.nickName = ranker.name;
				profileURL = ranker.imageURL;
			}

			myRankingList.Add(ranker);
		}

		log.Info ("nickName {0}", nickName);	
	}
	
	public static void LoadDataWithCMD(AsyncHttpCommand<ReqGetItemList, ResGetItemList> cmd) {
		if (WebCheck.NullCheck("/api/item/getItemList",cmd, cmd.res))
			return;
		
		// Fresh dictionaries drop items missing from the new list. Selected ids are not reset, so
		// SetItems sends a selection request only if nothing was selected before.
		characterCollection = new Dictionary<ITEM_ID, UserCharData>();
		petCollection = new Dictionary<ITEM_ID, UserPetData>();
		inGameItems = new Dictionary<ITEM_ID, InGameItemData>();

		SetItems (cmd.res.itemList);
	}
	
	public static void LoadDataWithCMD(AsyncHttpCommand<ReqGameStart, ResGameStart> cmd) {
		if (WebCheck.NullCheck("/api/game/start",cmd, cmd.res))
			return;

		gameToken = cmd.res.gameToken;
	}
	
	public static void LoadDataWithCMD(AsyncHttpCommand<ReqGameDataUpdate, ResGameDataUpdate> cmd) {
		if (WebCheck.NullCheck("/api/game/gameDataUpdate", cmd, cmd.res))
			return;
		
		Exp = cmd.res.exp;
		Level = cmd.res.level;
		BestScore = cmd.res.bestScore;
		WeekBestScore = cmd.res.weekBestScore;
		// The game token from game start is cleared once this update has been applied.
		SetItems (cmd.res.itemList);
		gameToken = string.Empty;
	}
	
	public static void LoadDataWithCMD(AsyncHttpCommand<ReqIncreaseCooltimeItem, ResIncreaseCooltimeItem> cmd) {
		if (WebCheck.NullCheck("/api/item/increaseCooltimeItem", cmd, cmd.res))
			return;

		// A second check: items are applied only when GetWebResult reports no error. A null item
		// list is tolerated here.
		WebResult result = WPBase.GetWebResult ("/api/item/increaseCooltimeItem", cmd, cmd.res);
		
		if (result.IsError ())
			return;				
		
		if (cmd.res.itemList != null) {
			foreach (UserItem userItem in cmd.res.itemList) {
				SetItem (userItem);
			}
		}
	}	
	
	public static void LoadDataWithCMD(AsyncHttpCommand<ReqCheatting, ResCheatting> cmd) {
		if (WebCheck.NullCheck("/api/item/cheatting", cmd, cmd.res))
			return;
		
		foreach (UserItem userItem in cmd.res.itemList) {
			SetItem (userItem);
		}
	}
	
	public static void LoadDataWithCMD(AsyncHttpCommand<ReqPurchaseByRuby, ResPurchaseByRuby> cmd) {
		if (WebCheck.NullCheck("/api/ruby/purchaseByRuby", cmd, cmd.res))
			return;
		SetItems (cmd.res.itemList);
		// Mission progress is saved after the purchased items are applied.
		MissionManager.Instance.Save();
	}
	
	public static void LoadDataWithCMD(AsyncHttpCommand<ReqPurchaseByGameMoney, ResPurchaseByGameMoney> cmd) {
		if (WebCheck.NullCheck ("/api/item/purchaseByGameMoney", cmd, cmd.res))
			return;
		SetItems (cmd.res.itemList);
		MissionManager.Instance.Save ();
	}

	public static bool IsCompleteThemeInChar(ITEM_ID itemId) {	
		// The theme is the id's last three digits. Example: 12003 % 1000 = 3. Returns true only
		// when all four themed variants built by GetThemed are in the collection.
		ITEM_ID_CHAR_TYPE type = (ITEM_ID_CHAR_TYPE)((int)itemId % 1000);

		if (characterCollection.ContainsKey (ITEM_ID_CHAR.BROWN.GetThemed (type)) &&
				characterCollection.ContainsKey (ITEM_ID_CHAR.CONY.GetThemed (type)) &&
				characterCollection.ContainsKey (ITEM_ID_CHAR.MOON.GetThemed (type)) &&
				characterCollection.ContainsKey (ITEM_ID_CHAR.JAMES.GetThemed (type))) {
			return true;
		}
		
		return false;
	}

	public static InGameItemData GetInGameItemData(string productId) {
		return GetInGameItemData (GameData.ProductToItemId (productId));
	}

	/// <summary>
	/// Creates the entry lazily with count 0 and caches it, so later reads and writes reach the
	/// same object. Character and pet ids are logged as errors because they belong in their own
	/// dictionaries, but they still get an entry.
	/// </summary>
	public static InGameItemData GetInGameItemData(ITEM_ID id) {
		InGameItemData result = null;
		
		if (!inGameItems.TryGetValue(id, out result)) {
			if (id.IsPet () || id.IsChar ()) {
				log.Error ("{0}", id);
			}
			result = new InGameItemData(GameData.GetInGameItemInfo(id), 0);
			inGameItems [id] = result;
		}
		return result;
	}
	
	/// <summary>
	/// Keeps wearable items not in GetItemList. That set includes in-game item ids that only have a
	/// lazily created zero-count entry.
	/// </summary>
	public static List<UserItem> GetNewItems(List<UserItem> items) {
		HashSet<ITEM_ID> myItems = GetItemList();
		List<UserItem> result = new List<UserItem> ();
		foreach(UserItem item in items) {
			if (item.itemId.IsWearableItem () && !myItems.Contains(item.itemId)) {
				result.Add(item);
			}
		}
		
		return result;
	}
	
	public static HashSet<ITEM_ID> GetItemList() {
		HashSet<ITEM_ID> result = new HashSet<ITEM_ID>();
		foreach(ITEM_ID id in characterCollection.Keys) {
			result.Add(id);
		}
		
		foreach(ITEM_ID id in petCollection.Keys) {
			result.Add(id);
		}
		
		foreach(ITEM_ID id in inGameItems.Keys) {
			result.Add (id);
		}
		
		return result;
	}

	public static int GetItemCount(ITEM_ID id) {
		InGameItemData data = GetInGameItemData (id);
		return data.Count;
	}	
	
	/// <summary>
	/// Subtracts, stores and returns the new count. The value is not clamped, so 0 - 1 gives -1.
	/// </summary>
	public static int DecreaseItemCount(ITEM_ID id, int count) {
		InGameItemData data = GetInGameItemData (id);
		return data.Count = data.Count - count;
	}

	public static void SetItemCount(ITEM_ID id, int count) {
		InGameItemData data = GetInGameItemData (id);
		data.Count = count;

	}

	/// <summary>
	/// A character or pet is added at level 1 only if not owned, so a duplicate reward adds
	/// nothing. Other items add the reward amount to their count.
	/// </summary>
	public static void AddQuestReward(QuestReward reward) {
		ITEM_ID id = (ITEM_ID)reward.itemId;
		if (id.IsChar()) {
			if (GetUserCharData(id) == null) {
				AddItem (id, 1, reward.amount, false);
			}
		} else if (id.IsPet()) {
			if (GetUserPetData(id) == null) {
				AddItem (id, 1, reward.amount, false);
			}
		} else {
			InGameItemData data = GetInGameItemData(id);
			if (data != null) {
				data.Count = data.Count + reward.amount;
			} else {
				AddItem (id, 1, reward.amount, false);
			}
		}
	}	

	
	/// <summary>
	/// Each item is applied, and the last character and last pet in the list are remembered.
	/// Example: [charA, petB, charC] gives charId charC. If no item was worn, a selection request
	/// goes out with that id, even when it is NONE.
	/// </summary>
	public static void SetItems(IEnumerable<UserItem> itemList) {
		if (itemList == null)
			return;
		
		ITEM_ID charId = ITEM_ID.NONE;
		ITEM_ID petId = ITEM_ID.NONE;
		
		foreach(UserItem item in itemList) {
			SetItem (item);	
			if (item.itemId.IsChar ()) {
				charId = item.itemId;
			} else if (item.itemId.IsPet ()) {
				petId = item.itemId;
			}
		}

		if (SelectedGameCharID == ITEM_ID.NONE) {
			log.Warn ("No character is set");
			ItemSelectionRequest req = new ItemSelectionRequest(charId, ITEM_ID.NONE);
			req.Send();
			if (charId == ITEM_ID.NONE) {
				log.Error ("User has no character.");
			}
		}

		if (SelectedGamePetID == ITEM_ID.NONE) {
			log.Warn ("No pet is set");
			ItemSelectionRequest req = new ItemSelectionRequest(petId, ITEM_ID.NONE);
			req.Send();
			if (petId == ITEM_ID.NONE) {
				log.Error ("User has no pet.");
			}
		}
	}
	
	/// <summary>
	/// Add mode: for counted items the amount is added to the existing count. SetItem below
	/// overwrites it instead.
	/// </summary>
	public static void AddItem(UserItem item) {
		SetItem (item, true);
	}

	public static void SetItem(UserItem item) {
		SetItem (item, false);
	}
	
	/// <summary>
	/// Characters and pets are created from the item and then updated with Set. The add flag
	/// matters only for counted items, and their level is always overwritten.
	/// </summary>
	static void SetItem(UserItem item, bool add) {
		ITEM_ID id = item.itemId;
		if (id.IsChar()) {
			UserCharData charData = null;
			if (!characterCollection.TryGetValue(id, out charData)) {
				charData = new UserCharData(item);
				characterCollection [id] = charData;
			}
			charData.Set (item);
			if (item.wearItem) {
				SelectedGameCharID = id;
			}
		} else if (id.IsPet ()) {
			UserPetData petData = null;
			if (!petCollection.TryGetValue(id, out petData)) {
				petData = new UserPetData (item);
				petCollection [id] = petData;
			}
			petData.Set (item);
			if (item.wearItem) {
				SelectedGamePetID = id;
			}
		} else {
			InGameItemData data = GetInGameItemData (id);
			if (add) {
				data.Count += item.amount;
			} else {
				data.Count = item.amount;
			}
			data.Level = item.level;
		}
	}
	
	/// <summary>
	/// Shared placeholder that GetMyRanking creates on first use. GetRanking returns it as is, so
	/// it is null until GetMyRanking has run.
	/// </summary>
	static RankingData NULL_RANK;

	/// <summary>
	/// Builds a local ranking entry with a fixed image and one default character at level 1, used
	/// by InitLocal.
	/// </summary>
	static RankingData CreateRankingData(string name, int rank) {
		RankingData data = new RankingData ();
		data.imageURL = "http://profile.example/ranker/small";
		data.profile = new UserProfile ();
		data.profile.imageUrl = "http://profile.example/ranker/small";
		data.rank = rank;
		data.name = name;
		CharacterItem characterItem = new CharacterItem ();
		characterItem.itemId = ITEM_ID.CONY_DEFAULT.Code ();
		characterItem.level = 1;
		data.profile.characterItemList = new List<CharacterItem> ();
		data.profile.characterItemList.Add (characterItem);
		return data;
	}

	/// <summary>
	/// Does nothing in release builds. The order is: fixed counts and rankings, stored progress,
	/// default items, stored levels, then selection. The selection read from prefs therefore
	/// overrides the defaults worn just before it.
	/// </summary>
	public static void InitLocal() {
		if (Build.isReleaseBuild) {
			return;
		}

		SetItemCount (ITEM_ID.GAME_MONEY, 99999);
		SetItemCount (ITEM_ID.FREE_RUBY, 9999);
		SetItemCount (ITEM_ID.ENERGY, MAX_ENERGY);
		myRankingList.Add (CreateRankingData("Ranker1", 1));
		myRankingList.Add (CreateRankingData("Ranker2", 2));

		Exp = GamePrefs.GetInt("Exp", 0);
		Level = GamePrefs.GetInt("Level", 1);
		WeekBestScore = GamePrefs.GetInt("WeekBestScore", 0);
		BestScore = GamePrefs.GetInt("bestScore", 0);
		MaxExp = GameData.GetExpEffect (Level).exp;

		AddItem (ITEM_ID.CONY_DEFAULT, 1, 1, true);
		AddItem (ITEM_ID.SALLY_DEFAULT, 1, 1, true);
		AddItem (ITEM_ID.ENERGY, 1, MAX_ENERGY, false);

		foreach (ITEM_ID id in ITEM_ID_Method.Values()) {
			if (id.IsChar()) {
				int level = GamePrefs.GetInt (id.ToString(), 0);
				if (level > 0) {
					AddItem (id, level, 1, false);
				}
			} else if (id.IsPet()) {
				int level = GamePrefs.GetInt (id.ToString(), 0);
				if (level > 0) {
					AddItem (id, level, 1, false);
				}
			} else if (id.IsWearableItem()) {
				int level = GamePrefs.GetInt (id.ToString(), 0);
				if (level > 0) {
					// Wearable items stored with a level get count 1, except energy, which is
					// refilled to MAX_ENERGY.
					int amount = (id == ITEM_ID.ENERGY ? MAX_ENERGY : 1);
					AddItem (id, level, amount, false);
				}
			}
		}
		
		// Raises each level-up item to at least level 1. This also creates its entry if missing.
		foreach(ITEM_ID id in LevelUpItemInfo.ID) {
			InGameItemData data = GetInGameItemData(id);			
			if (data.Level == 0) {
				data.Level = 1;
			}
		}

		SelectedGameCharID = GamePrefs.GetEnum<ITEM_ID>(PREF_CHAR_KEY, ITEM_ID.CONY_DEFAULT);
		SelectedGamePetID = GamePrefs.GetEnum<ITEM_ID>(PREF_PET_KEY, ITEM_ID.SALLY_DEFAULT);

		// Missions flagged in prefs are set to their threshold and marked complete.
		foreach(Mission mission in MissionManager.Instance) {
			if (GamePrefs.GetBool ("mission" + mission.GetId(), false)) {
				mission.SetInitialCount (mission.GetThreshold ());
				mission.Complete (false);
			}
		}
	}

	public static bool IsItemUsed(ITEM_ID id) {
		return usedItemList.ContainsKey (id);
	}

	public static void ClearItemUsed(ITEM_ID id) {
		usedItemList.Remove (id);
	}
	
	/// <summary>
	/// Needs the selected character in the collection; otherwise GetUserCharData returns null and
	/// the property throws. Adds the stamina upgrade's current value.
	/// </summary>
	public static float HP{
		get { 
			return GetUserCharData().hp + GameData.GetLevelUpInfo(ITEM_ID.UPGRADE_STAMINA).GetCurrentValue();
		}
	}

	/// <summary>
	/// Keeps the higher of the old and new scores and adds experience. Level and MaxExp are not
	/// recomputed here. Save writes only in offline mode.
	/// </summary>
	public static void AddGameRecord(GameInfo game) {
		WeekBestScore = System.Math.Max (WeekBestScore, game.ScoreResult);
		BestScore = System.Math.Max (BestScore, game.ScoreResult);
		missionCounter.Add (game.GetMissionCounter ());
		Exp += game.ExpResult;
		Save ();
	}

	/// <summary>
	/// Example: at 5 of 5, the refill time is stamped and energy drops to 4. At 4, it just drops to
	/// 3.
	/// </summary>
	public static void UseEnergy() {
		if (Energy == MAX_ENERGY) {
			LastFreeItemTime = UserAccount.Now ();
		}
		DecreaseItemCount (ITEM_ID.ENERGY, 1);
	}

	static void AddItem(ITEM_ID id, int level, int count, bool wear) {
		SetItem (new UserItem(id) {wearItem = wear, amount = count, level = level});
		if (wear) {
			if (id.IsChar()) {
				SelectedGameCharID = id;
			} else if(id.IsPet()) {
				SelectedGamePetID = id;
			}
		}
	}

	//for test each item
	public static void AddAllCharPet() {
		// One wear flag covers pets and characters, so only the first newly added item is worn. If
		// any pet was added, no new character gets worn.
		bool wear = true;
		foreach (PetInfo pet in GameData.GetAllPetInfo()) {
			if (GetUserPetData (pet.itemId) == null) {
				AddItem (pet.itemId, 1, 1, wear);
				wear = false;
			}
		}
		
		foreach (CharInfo cha in GameData.GetAllCharInfo()) {
			if (GetUserCharData (cha.itemId) == null) {
				AddItem (cha.itemId, 1, 1, wear);
				wear = false;
			}
		}
	}

	/// <summary>
	/// Writes only in offline mode, using the same keys InitLocal reads. Characters, pets and items
	/// are stored by level, not by count.
	/// </summary>
	public static void Save() {
		if (BootStrapBehaviour.isOffLineMode) {
			GamePrefs.SetInt("Exp", UserAccount.Exp);
			GamePrefs.SetInt("Level", UserAccount.Level);
			GamePrefs.SetInt("WeekBestScore", UserAccount.WeekBestScore);
			GamePrefs.SetInt("bestScore", bestScore.Value);
			GamePrefs.SetEnum(PREF_CHAR_KEY, SelectedGameCharID);
			GamePrefs.SetEnum(PREF_PET_KEY, SelectedGamePetID);
			foreach (UserCharData charData in GetAllUserCharData()) {
				GamePrefs.SetInt(charData.itemId.ToString(), charData.Level);
			}
			foreach (UserPetData petData in GetAllUserPetData()) {
				GamePrefs.SetInt(petData.itemId.ToString(), petData.Level);
			}
			foreach (InGameItemData inGameItemData in GetAllItemData()) {
				GamePrefs.SetInt(inGameItemData.itemId.ToString(), inGameItemData.Level);
			}
		}
	}
	
	/// <summary>
	/// Reports whether the access token changed. The transaction id and login type are updated
	/// either way.
	/// </summary>
	public static bool SetLineInfo(LineLoginResult loginResult, LoginType loginType) {		
		bool changed = accessToken != loginResult.accessToken;
		txid = loginResult.transactionID;
		accessToken = loginResult.accessToken;
		UserAccount.loginType = loginType;
		return changed;
	}

	/// <summary>
	/// Example: code 43005 % 40000 = 3005, then 3005 / 1000 = 3. That value is compared with each
	/// event's bonus character id.
	/// </summary>
	public static bool IsCharEvent() {
		int itemCode = SelectedGameCharID.Code () % 40000;
		int itemId = itemCode / 1000;

		foreach (InGameEvent evt in GameData.InGameEvent) {
			if (evt.bonusCharacterItemId == itemId) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns an empty string when no ranking entry has this id.
	/// </summary>
	public static string GetFriendMid(long id) {
		foreach(RankingData ranker in myRankingList) {
			if (ranker.id == id) {
				return ranker.mid;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Without a matching entry, returns the shared placeholder at rank 1 with an empty profile.
	/// Every caller gets the same object.
	/// </summary>
	public static RankingData GetMyRanking() {
		foreach(RankingData ranker in myRankingList) {
			if (ranker.id == memberNo) {
				return ranker;
			}
		}
		if (NULL_RANK == null) {
			NULL_RANK = new RankingData();
			NULL_RANK.profile = new UserProfile();
			NULL_RANK.rank = 1;
		}
		return NULL_RANK;
	}

	public static RankingData GetRanking(int rank) {
		foreach(RankingData ranker in myRankingList) {
			if (ranker.rank == rank) {
				return ranker;
			}
		}
		
		return NULL_RANK;
	} 
}


/**
 * default packet....
 */
public class TPBase {
	/// <summary>
	/// Shared logger; the class declares no other members.
	/// </summary>
	public static common.log.Logger log = LogManager.GetLogger (typeof(TPBase));
}
			
/// <summary>
/// Sequential layout keeps fields in declaration order for marshaling. Every packet class here
/// starts with its code byte.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public class PTSLOGINACCEPT : System.Object {
	public byte byCode;	
	public long nPublicKey;	
	public long nPrivateKey;
}

[StructLayout(LayoutKind.Sequential)]
public class PTKEEPALIVE : System.Object {
	public byte byCode;	
	public PTKEEPALIVE() {
		// The packet code comes from the TCPBase constant when the object is constructed.
		byCode = TCPBase.PTC_KEEPALIVE;
	}
}

[StructLayout(LayoutKind.Sequential)]
public class PTLOGINASK : System.Object {
	public byte byCode;	
	/// <summary>
	/// ByValArray with SizeConst marshals these arrays inline at a fixed length: 33, 25 and 200
	/// bytes.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst=33)] 
	public byte[] szUDID = new byte[33];
	[MarshalAs(UnmanagedType.ByValArray, SizeConst=25)] 
	public byte[] szNick = new byte[25];
	public uint nVer;
	[MarshalAs(UnmanagedType.ByValArray, SizeConst=200)] 
	public byte[] profile_url = new byte[200];
	public int nBestScore;
	public int nCharacter;
	public int nPet;
	public PTLOGINASK() {
		byCode = TCPBase.PTC_LOGIN_ASK;
	}
}

[StructLayout(LayoutKind.Sequential)]
public class PTSLOGIN : System.Object {
	public byte byCode;	
	public uint unServerID;
}

[StructLayout(LayoutKind.Sequential)]
public class PTLOGIN : System.Object {
	public byte byCode;	
	public uint nServiceID;
	public PTLOGIN() {	
		// Unlike the other packets, this one sets its code as a literal; the service id starts at
		// 0.
		byCode = 2;
		nServiceID = 0;		
	}
}

[StructLayout(LayoutKind.Sequential)]
public class PTSUSERERROR : System.Object {
	public byte byCode;	
	public uint unErrorCode;	
}

[StructLayout(LayoutKind.Sequential)]
public class PTSUSERSERVICEID : System.Object {
	public byte byCode;	
	public uint unExistSeviceID;
}
