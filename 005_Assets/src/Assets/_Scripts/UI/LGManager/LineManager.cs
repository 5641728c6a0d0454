using System;
using System.Collections;
using LGUnity;
using LitJson;
using UnityEngine;

// The game's wrapper over the LINE game SDK plugin (LGUnityBehavior.callNative): login and logout, the one-time
// notice (the login's encrypted info, which the game server checks), SCC, billing, the terms/notice/help pages, the
// push setting, invites and energy messages to friends, and the region (country, language) that the requests carry,
// asked of the SDK's system info when the manager wakes. Answers reach the callers on the next frame.
public class LineManager : MonoBehaviour {
	public static string country = string.Empty;
	public static string language = string.Empty;
	public static string currency = "JPY";

	private static LineManager instance;
	private LineLoginResult loginResult;
	private LGUnityBehavior plugin;
	private int transaction;

	// The scene's LineManager, or one made when the scene has none
	public static LineManager Instance {
		get {
			if (instance == null)
				new GameObject("LineManager").AddComponent<LineManager>();
			return instance;
		}
	}

	void Awake() {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad(gameObject);
			plugin = new GameObject(LGUnityBehavior.gGameObjectName).AddComponent<LGUnityBehavior>();
			DontDestroyOnLoad(plugin.gameObject);
			Request(LGUnityServiceType.LGUnityServiceGetSystemInfo, null, ResponseSystemInfo);
		}
	}

	void OnDestroy() {
		if (instance == this)
			instance = null;
	}

	public bool IsLineLogin {
		get { return loginResult != null && UserAccount.loginType == LoginType.LINE_USER; }
	}

	public bool IsGuestLogin {
		get { return loginResult != null && UserAccount.loginType == LoginType.GUEST_USER; }
	}

	public void Login(Action<bool> callback) {
		Request(LGUnityServiceType.LGUnityLogin, null, response => {
			bool line = response.status == (int)LGUnityLoginType.LGUnityLineLogin;
			if (line || response.status == (int)LGUnityLoginType.LGUnityGuestLogin) {
				LGUnityLoginResult login = JsonMapper.ToObject<LGUnityLoginResult>(response.RstMsg);
				loginResult = new LineLoginResult(response.transactionID, login.encryptedInfo, string.Empty, country, language, string.Empty, string.Empty);
				UserAccount.SetLineInfo(loginResult, line ? LoginType.LINE_USER : LoginType.GUEST_USER);
			}
			if (callback != null)
				callback(loginResult != null);
		});
	}

	public void RequestLogOut(Action<string> callback) {
		Request(LGUnityServiceType.LGUnityLogout, null, response => {
			loginResult = null;
			if (callback != null)
				callback(response.RstMsg);
		});
	}

	public void RequestOneTimeNotice(Action<string> callback) {
		if (callback != null)
			StartCoroutine(Answer(callback, loginResult != null ? loginResult.encryptedInfo : string.Empty));
	}

	public void RequestSCC() {
		Request(LGUnityServiceType.LGUnitySCCCreate, null, created => Request(LGUnityServiceType.LGUnitySCCStart, null, null));
	}

	// Paid only when the SDK's purchase answers status 0
	public void RequestBilling(string productId, string price, string orderId, Action<bool> callback) {
		LGUnityPurchaseModel purchase = new LGUnityPurchaseModel();
		purchase.productID = productId;
		purchase.location = country;
		purchase.currency = currency;
		purchase.price = price;
		purchase.orderID = orderId;
		purchase.cpID = "CHASER_GG";
		Request(LGUnityServiceType.LGUnityServiceItemPurchase, purchase.ToJson(), response => {
			if (callback != null)
				callback(response.status == 0);
		});
	}

	public void RequestTerms(string termsId) {
		ShowBoard(LGUnityServiceType.LGUnityLanShowBoardWithTermId, "terms", termsId);
	}

	public void RequestPush(bool on, Action<string> callback) {
		Request(on ? LGUnityServiceType.LGUnityPushRegist : LGUnityServiceType.LGUnityPushUnregist, string.Empty, response => {
			if (callback != null)
				callback(response.RstMsg);
		});
	}

	public void RequestNotice() {
		ShowBoard(LGUnityServiceType.LGUnityLanShowNotice, string.Empty, string.Empty);
	}

	public void RequestHelp() {
		ShowBoard(LGUnityServiceType.LGUnityLanShowBoard, "help", string.Empty);
	}

	public void InviteFriend(string mid, Action<string> callback) {
		SendLineMessage(mid, callback);
	}

	public void SendEnergy(string mid, Action<string> callback) {
		SendLineMessage(mid, callback);
	}

	private void ResponseSystemInfo(LGUnityResponseModel response) {
		if (response.status == 0) {
			LGUnitySystemInfoModel system = JsonMapper.ToObject<LGUnitySystemInfoModel>(response.RstMsg);
			country = system.country;
			language = system.language;
		}
	}

	private void ShowBoard(LGUnityServiceType service, string category, string termsId) {
		LGUnityLanModel lan = new LGUnityLanModel();
		lan.category = category;
		lan.termsId = termsId;
		lan.documentId = string.Empty;
		Request(service, lan.ToJson(), null);
	}

	// A LINE message to a friend
	private void SendLineMessage(string mid, Action<string> callback) {
		LGUnityChannelModel channel = new LGUnityChannelModel();
		channel.userIDs = mid;
		Request(LGUnityServiceType.LGUnityChnnelSendMessage, channel.ToJson(), response => {
			if (callback != null)
				callback(response.RstMsg);
		});
	}

	// Hands a request to the plugin; its answer reaches the callback on the next frame
	private void Request(LGUnityServiceType service, string request, Action<LGUnityResponseModel> callback) {
		LGUnityRequestDataModel model = new LGUnityRequestDataModel();
		model.serviceID = (int)service;
		model.transactionID = (++transaction).ToString();
		model.request = request;
		plugin.callNative(answer => {
			if (callback != null)
				StartCoroutine(Answer(callback, JsonMapper.ToObject<LGUnityResponseModel>(answer)));
		}, model);
	}

	private IEnumerator Answer<T>(Action<T> callback, T value) {
		yield return null;
		callback(value);
	}
}
