using System;
using System.Collections;
using UnityEngine;

// The game's wrapper over the LINE Game SDK: login and logout, the one-time notice (the encrypted login info the
// game server checks), SCC, billing, the terms/notice/help pages, the push setting, invites and energy messages to
// friends, and the region (country, language, currency) that the requests carry, set before any is built.
// The SDK (a sign-in service) is not rebuilt: the answers are those of a signed-in LINE test user, given on the
// next frame as the SDK's callbacks would be; billing answers unpaid (cancelled) unless a test sets billingPaid.
public class LineManager : MonoBehaviour {
	public static string country = "JP";
	public static string language = "ja";
	public static string currency = "JPY";

	// The test user
	public const string TEST_MID = "u0000000000000000000000000000test";
	public const string TEST_ENCRYPTED_INFO = "encrypted:" + TEST_MID;

	// Whether billing is paid: only a test's own call sets it
	public static bool billingPaid = false;

	private static LineManager instance;
	private LineLoginResult loginResult;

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
		loginResult = new LineLoginResult("tx-" + DateTime.Now.Ticks, TEST_ENCRYPTED_INFO, "LGCHASER", country, language, "at-" + TEST_MID, "rt-" + TEST_MID);
		UserAccount.SetLineInfo(loginResult, LoginType.LINE_USER);
		Answer(callback, true);
	}

	public void RequestLogOut(Action<string> callback) {
		loginResult = null;
		Answer(callback, "logout");
	}

	public void RequestOneTimeNotice(Action<string> callback) {
		Answer(callback, loginResult != null ? loginResult.encryptedInfo : string.Empty);
	}

	public void RequestSCC() {
		Debug.Log("LINE SCC");
	}

	public void RequestBilling(string productId, string price, string orderId, Action<bool> callback) {
		Debug.Log(string.Format("LINE billing {0} {1} {2}: {3}", productId, price, orderId, billingPaid ? "paid" : "cancelled"));
		Answer(callback, billingPaid);
	}

	public void RequestTerms(string termsId) {
		Debug.Log("LINE terms " + termsId);
	}

	public void RequestPush(bool on, Action<string> callback) {
		Answer(callback, "push " + (on ? "on" : "off"));
	}

	public void RequestNotice() {
		Debug.Log("LINE notice");
	}

	public void RequestHelp() {
		Debug.Log("LINE help");
	}

	public void InviteFriend(string mid, Action<string> callback) {
		Answer(callback, "invited " + mid);
	}

	public void SendEnergy(string mid, Action<string> callback) {
		Answer(callback, "energy sent " + mid);
	}

	private void Answer<T>(Action<T> callback, T value) {
		if (callback != null)
			StartCoroutine(Answer0(callback, value));
	}

	private IEnumerator Answer0<T>(Action<T> callback, T value) {
		yield return null;
		callback(value);
	}
}
