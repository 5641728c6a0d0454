/*
 * Draws a Unity immediate-mode GUI test screen set: a main menu of buttons picks one of several
 * sub-screens, and each sub-screen button packs a request into an LGUnityRequestDataModel and
 * hands it, with a response handler, to an LGUnityBehavior component created in Start. OnGUI
 * chooses the screen from mMenuIndex, which the main-menu buttons set and every Back button
 * resets. Responses come back as JSON strings: getResponseModel parses them and resets mResultText
 * to a header, the specific handler appends parsed fields, and the handler then copies mResultText
 * into mResultMsg, which the label at the foot of every screen draws. Layout is row-based, with
 * getHeight advancing a per-screen row counter so each control sits one row below the previous
 * one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LGUnity;
using UnityEngine;

/// <summary>
/// Start sets the layout sizes and creates mBehavior, and every screen method depends on both. The
/// component keeps its state between OnGUI calls only through the fields below.
/// </summary>
public class TestMenu : MonoBehaviour
{
	/// <summary>
	/// Each member names one screen. The implicit values run from 0 to 11 in declaration order, and
	/// mMenuIndex holds them as int. Every read and write in this class goes through a cast of a
	/// member, so reordering the members changes the numbers but not which screen a button opens.
	/// </summary>
	private enum LGTestMenu {
		LGMainTest,
		LGLoginTest,
		LGSCCTest,
		LGLitmusTest,
		LGBillingTest,
		LGNelo2Test,
		LGLanTest,
		LGSystemInfo,
		LGChannelTest,
		LGRanking,
		LGPresent,
		LGPush,
	}

	/// <summary>
	/// Screen size is read once in Start. Nothing updates these fields afterwards, so a later
	/// resize or rotation keeps the old layout.
	/// </summary>
	private int mWidth;
	private int mHeight;
	/// <summary>
	/// Left edge shared by every box and button. It is a quarter of the width, so the half-width
	/// column is centred.
	/// </summary>
	private int mX;

	/// <summary>
	/// Each box or button is half the screen wide. For example, a width of 1080 gives 540, placed
	/// at x 270 and ending at 810, with 270 pixels left on each side.
	/// </summary>
	private int mContentWidth;
	/// <summary>
	/// Fixed row height in pixels. getHeight multiplies it by the row number and adds a 10-pixel
	/// gap per row, so rows are 110 pixels apart.
	/// </summary>
	private int mContentHeight;

	/// <summary>
	/// Current screen as an LGTestMenu value cast to int. OnGUI reads it on every call to decide
	/// which screen method runs.
	/// </summary>
	private int mMenuIndex;
	/// <summary>
	/// Working buffer that response handlers rebuild and append to. It is never drawn directly;
	/// only its copy in mResultMsg reaches the screen.
	/// </summary>
	private string mResultText;
	/// <summary>
	/// Text drawn by the bottom label of every screen. It changes only when a response handler
	/// copies mResultText into it, so it keeps the last result across screen changes.
	/// </summary>
	private string mResultMsg;
	/// <summary>
	/// Created in Start. Every request goes through its callNative, and the reverse-callback
	/// properties are assigned on it.
	/// </summary>
	private LGUnityBehavior mBehavior;
	/// <summary>
	/// Kept as a field so the offset returned by BeginScrollView carries over to the next OnGUI
	/// call. As a local it would reset to the top every time.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;

	/// <summary>
	/// Public so it can be assigned in the Inspector. OnGUI applies it at the start of every call.
	/// </summary>
	public GUISkin MenuSkin;

	/// <summary>
	/// Source of every transaction ID and of the ranking request IDs. One instance is shared so
	/// successive draws come from the same sequence.
	/// </summary>
	private System.Random random;

	/// <summary>
	/// Starts empty. It is overwritten only by loginVerifyCallback when a verify response reports
	/// one of the two login types.
	/// </summary>
	private string gameToken = string.Empty;
	/// <summary>
	/// Filled by getMyProfileCallback on a status-0 response. The ranking conversion button
	/// serialises it.
	/// </summary>
	private LGUnityProfileModel myProfile;

	public string mLineChannelID {get; set;}

	/// <summary>
	/// One-time setup that runs before the component's first frame update.
	/// </summary>
	void Start ()
	{
		random = new System.Random();

		mWidth = Screen.width;
		mHeight = Screen.height;

		// Derived sizes. The column is half the width, the row height is a constant 100, and the
		// left edge is half of the column width, which centres it.
		mContentWidth = mWidth / 2;
		mContentHeight = 100;
		mX = mContentWidth / 2;

		// The app always opens on the main menu.
		mMenuIndex = (int)LGTestMenu.LGMainTest;
		
		// The hosting GameObject takes its name from LGUnityBehavior.gGameObjectName rather than
		// choosing one here. The component is then added to it, and its reference is kept.
		GameObject lgUnityBehaviorObject = new GameObject(LGUnityBehavior.gGameObjectName);
		mBehavior = lgUnityBehaviorObject.AddComponent<LGUnityBehavior>();
		
		// Initial texts. mResultMsg is what the main menu's label shows until the first response
		// handler replaces it.
		mResultText = "test";
		mResultMsg = "Welcome!!";
	}
	
	void Update ()
	{
		if(Application.platform == RuntimePlatform.Android){
		}
	}

	/// <summary>
	/// Unity can call this several times per frame, once per GUI event, so the whole screen is
	/// rebuilt each time. GUI.Button reports true only during the event that completes a click,
	/// which is when the request code inside each button runs.
	/// </summary>
	private void OnGUI() {
		GUI.skin = MenuSkin;
		
		// The viewport covers the whole screen while the scrollable content is four screens tall,
		// so the user can drag down to rows that start below the screen's bottom edge.
		scrollPosition = GUI.BeginScrollView(
			new Rect(0, 0, mWidth, mHeight),
			scrollPosition,
			new Rect(0, 0, mWidth, mHeight * 4));

		// The group clips to two screen heights, so rows past mHeight*2 are not drawn. A screen of
		// N rows ends at 110*N pixels. For example, the 15-row LAN screen ends at 1650, which fits
		// any screen at least 825 pixels tall.
		GUI.BeginGroup (new Rect (0, 0, mWidth , mHeight*2));
		
		// Exactly one screen method runs per call. A button that changes mMenuIndex takes effect
		// on the next OnGUI call, because the branch for this call has already been taken.
		if(mMenuIndex == (int)LGTestMenu.LGMainTest)
		{
			introMenu();
		}
		else if(mMenuIndex == (int)LGTestMenu.LGLoginTest)
		{
			loginMenu();
		}
		else if(mMenuIndex == (int)LGTestMenu.LGSCCTest)
		{
			sccMenu();
		}
		else if(mMenuIndex == (int)LGTestMenu.LGLitmusTest)
		{
			litmusMenu();
		}
		else if(mMenuIndex == (int)LGTestMenu.LGBillingTest)
		{
			billingMenu();
		}
		else if(mMenuIndex == (int)LGTestMenu.LGNelo2Test)
		{
			nelo2Menu();
		}
		else if(mMenuIndex == (int)LGTestMenu.LGLanTest)
		{
			lanMenu();
		}
		else if(mMenuIndex == (int)LGTestMenu.LGSystemInfo)
		{
			systemInfoMenu();
		}
		// Channel SDK test screen
		else if(mMenuIndex == (int)LGTestMenu.LGChannelTest)
		{
			channelTestMenu();
		}
		// rankingテスト画面
		else if(mMenuIndex == (int)LGTestMenu.LGRanking)
		{
			rankingTestMenu();
		}
		// presentテスト画面
		else if(mMenuIndex == (int)LGTestMenu.LGPresent)
		{
			presentTestMenu();
		}
		// pushテスト画面
		else if(mMenuIndex == (int)LGTestMenu.LGPush)
		{
			pushTestMenu();
		}

		// End calls must mirror the Begin calls in reverse: the group closes first, then the
		// scroll view.
		GUI.EndGroup ();

		GUI.EndScrollView ();
	}

	/// <summary>
	/// Main menu: a title box, one button per screen and the result label. These buttons only
	/// change mMenuIndex; none of them sends a request.
	/// </summary>
	private void introMenu(){

		// Row counter passed by ref to getHeight, which returns this row's y and moves on to the
		// next row. The box is row 0 at y 10 and the first button is row 1 at y 120.
		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "LINEGAME SDK UNITY TEST APP");

		// Each button is placed on the next row, so the order of these calls is the top-to-bottom
		// order on screen.
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Login")){
			mMenuIndex = (int)LGTestMenu.LGLoginTest;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "SCC(RTA)")){
			mMenuIndex = (int)LGTestMenu.LGSCCTest;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Litmus")){
			mMenuIndex = (int)LGTestMenu.LGLitmusTest;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Billing")){
			mMenuIndex = (int)LGTestMenu.LGBillingTest;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Nelo2")){
			mMenuIndex = (int)LGTestMenu.LGNelo2Test;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "LAN")){
			mMenuIndex = (int)LGTestMenu.LGLanTest;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "LINE CHANNEL")){
			mMenuIndex = (int)LGTestMenu.LGChannelTest;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "SystemInfo")){
			mMenuIndex = (int)LGTestMenu.LGSystemInfo;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Ranking")){
			mMenuIndex = (int)LGTestMenu.LGRanking;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Present")){
			mMenuIndex = (int)LGTestMenu.LGPresent;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Push")){
			mMenuIndex = (int)LGTestMenu.LGPush;
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "CAAAAAA")){
			mMenuIndex = (int)LGTestMenu.LGPush;
		}

		// The label spans almost the full width, 10 pixels in from each side, instead of the
		// centred column, so longer result text has room.
		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth -20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// Login screen. Line Login and is Authorized share loginResultCallback, verify uses
	/// loginVerifyCallback, and log out uses the generic callback.
	/// </summary>
	private void loginMenu(){

		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "LOGIN");

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Line Login")){
			// The lambda runs when callNative reports back, and passes the response string on to
			// loginResultCallback.
			Action<string> aCallback = (string aParam) => {
					loginResultCallback(aParam);
			};

			// Only serviceID and transactionID are set; the request field is left unset for these
			// calls.
			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLogin;
			// The upper bound of Random.Next is exclusive, so IDs run from 0 to 99999999 and are
			// sent as unpadded decimal text, for example 4521 becomes "4521". Separate draws can
			// repeat.
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "is Authorized")){
			Action<string> aCallback = (string aParam) => {
					loginResultCallback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityIsAuthorized;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}
		// The gameToken in the reply is shown and kept in the gameToken field by
		// loginVerifyCallback.
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "verify")){
			Action<string> aCallback = (string aParam) => {
					loginVerifyCallback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityVerify;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "log out")){
			Action<string> aCallback = (string aParam) => {
					callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLogout;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		// Back clears the working buffer but not mResultMsg, so the last result stays visible on
		// the main menu.
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth -20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// Three requests with no payload, each answered by the generic callback. The screen sends them
	/// in whatever order they are pressed; it does not require create before start or stop.
	/// </summary>
	private void sccMenu(){

		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "SCC(RTA)");

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "SCC CREATE")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnitySCCCreate;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "SCC START")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnitySCCStart;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "SCC STOP")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnitySCCStop;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth - 20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// Same pattern as the SCC screen: three requests without a payload, each answered by the
	/// generic callback.
	/// </summary>
	private void litmusMenu(){

		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Litmus");

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Update pattern")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLitmusUpdatePatterns;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Check JailBreak")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLitmusCheckJailbreak;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Check Cheating")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLitmusCheckConsistency;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth - 20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// One purchase request whose payload is an LGUnityPurchaseModel serialised with ToJson. Every
	/// purchase value is fixed in code.
	/// </summary>
	private void billingMenu(){

		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "BILLING");

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Reserver And Purchase")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityServiceItemPurchase;

			LGUnityPurchaseModel aPurchaseData = new LGUnityPurchaseModel();
			// Price and order ID are strings in this model, not numbers, so "170" travels as text.
			aPurchaseData.productID = "a_1367590619_r_0001";
			aPurchaseData.location = "JP";
			aPurchaseData.currency = "JPY";
			aPurchaseData.price = "170";
			aPurchaseData.orderID = "12345";
			aPurchaseData.cpID = "YOUR_CP_ID";

			// The purchase data travels as a JSON string inside the request field, nested within
			// the outer request model.
			aRequestModel.request = aPurchaseData.ToJson();
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			// request param add
			aRequestModel.lineChannelID = "YOUR_LINE_CHANNEL_ID";

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth - 20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// Most buttons fill an LGUnityLanModel with category, termsId and documentId, serialise it
	/// into request and send it. Fields a call does not use are set to empty strings rather than
	/// left unset. Two buttons instead register reverse-callback handlers on mBehavior before
	/// sending.
	/// </summary>
	private void lanMenu(){

		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "LAN");

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "ShowNotice")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			// All three fields are empty, but the serialised payload still carries them.
			LGUnityLanModel aLanData = new LGUnityLanModel();
			aLanData.category = String.Empty;
			aLanData.termsId = String.Empty;
			aLanData.documentId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanShowNotice;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aLanData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "ShowBoard")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityLanModel aLanData = new LGUnityLanModel();
			// Only the category differs from the notice request above: "help" instead of empty.
			aLanData.category = "help";
			aLanData.termsId = String.Empty;
			aLanData.documentId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanShowBoard;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aLanData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "ShowBoardWithTermId")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityLanModel aLanData = new LGUnityLanModel();
			// The term ID is sent in termsId with category "terms". documentId stays empty.
			aLanData.category = "terms";
			aLanData.termsId = "line_notice_android_test_term";
			aLanData.documentId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanShowBoardWithTermId;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aLanData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "GetNotice")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityLanModel aLanData = new LGUnityLanModel();
			aLanData.category = String.Empty;
			aLanData.termsId = String.Empty;
			aLanData.documentId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanGetNotice;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aLanData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "GetBoardList")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityLanModel aLanData = new LGUnityLanModel();
			aLanData.category = "notice";
			// Here termsId is the string "0", not empty, alongside category "notice".
			aLanData.termsId = "0";
			aLanData.documentId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanGetBoardList;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aLanData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "GetBoardContent")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityLanModel aLanData = new LGUnityLanModel();
			aLanData.category = "notice";
			aLanData.termsId = String.Empty;
			// A fixed document ID is sent in documentId. termsId stays empty.
			aLanData.documentId = "3595";

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanGetBoardContent;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aLanData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "GetBoardNewArticleCount")){
			// Answered by getBoardNewCountCallback so that newCount is parsed out and shown, not
			// just the header.
			Action<string> aCallback = (string aParam) => {
				getBoardNewCountCallback(aParam);
			};

			LGUnityLanModel aLanData = new LGUnityLanModel();
			aLanData.category = "notice";
			aLanData.termsId = String.Empty;
			aLanData.documentId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanGetBoardNewArticleCount;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aLanData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "GetAppInfoData")){
			// Answered by getAppInfoCallback, which parses and shows the app info fields.
			Action<string> aCallback = (string aParam) => {
				getAppInfoCallback(aParam);
			};

			LGUnityLanModel aLanData = new LGUnityLanModel();
			aLanData.category = String.Empty;
			aLanData.termsId = String.Empty;
			aLanData.documentId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanGetAppInfoData;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aLanData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "DeleteLANInfo")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityLanModel aLanData = new LGUnityLanModel();
			aLanData.category = String.Empty;
			aLanData.termsId = String.Empty;
			aLanData.documentId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanDeleteLANInfo;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aLanData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "setAppInnerLinkCallback")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			// A second delegate, separate from the response handler given to callNative. It is
			// kept on mBehavior and reports through lanReverseCallback.
			Action<string> reverseCallback = (string aParam) => {
				lanReverseCallback(aParam);
			};

			// Assigned before callNative, so the handler is already in place when the request is
			// sent. Pressing the button again replaces the previous delegate.
			mBehavior.appInnerLinkCallback = reverseCallback;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanSetAppInnerLinkCallback;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			// Here request carries a plain string, not JSON.
			aRequestModel.request = "reverseCallbackProcess";

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "showBannerCallback")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			Action<string> reverseCallback = (string aParam) => {
				lanReverseCallback(aParam);
			};

			// showBannerCallback gets the same lanReverseCallback handler as the inner-link
			// property, so both report through mResultText in the same way.
			mBehavior.showBannerCallback = reverseCallback;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanSetShowBannerCallback;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = "reverseCallbackProcess";

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "setWitheList")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityLanSetWhiteList;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			// An empty string is sent as the request, rather than leaving it unset.
			aRequestModel.request = String.Empty;

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth - 20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// All four buttons build the same LGUnityNelo2Model field values and differ only in serviceID.
	/// </summary>
	private void nelo2Menu(){

		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "NELO2");

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Set Nelo log UserID")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			// Every field is a string, including the numeric-looking location and errorCode.
			LGUnityNelo2Model aErrorModel = new LGUnityNelo2Model();
			aErrorModel.userId = "LGUnitySample_UesrID";
			aErrorModel.key = "CustomField";
			aErrorModel.value = "CustomField Test";
			aErrorModel.level = "error";
			aErrorModel.stabilityCode = "LGUnitySample_Error";
			aErrorModel.location = "100";
			aErrorModel.errorCode = "1003";
			aErrorModel.message = "Nelo2 error test";

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityNelo2SetUserId;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aErrorModel.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Set Nelo log CustomField")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityNelo2Model aErrorModel = new LGUnityNelo2Model();
			aErrorModel.userId = "LGUnitySample_UesrID";
			aErrorModel.key = "CustomField";
			aErrorModel.value = "CustomField Test";
			aErrorModel.level = "error";
			aErrorModel.stabilityCode = "LGUnitySample_Error";
			aErrorModel.location = "100";
			aErrorModel.errorCode = "1003";
			aErrorModel.message = "Nelo2 error test";

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityNelo2SetCustomField;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aErrorModel.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Remove Nelo log CustomField")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityNelo2Model aErrorModel = new LGUnityNelo2Model();
			aErrorModel.userId = "LGUnitySample_UesrID";
			aErrorModel.key = "CustomField";
			aErrorModel.value = "CustomField Test";
			aErrorModel.level = "error";
			aErrorModel.stabilityCode = "LGUnitySample_Error";
			aErrorModel.location = "100";
			aErrorModel.errorCode = "1003";
			aErrorModel.message = "Nelo2 error test";

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityNelo2RemoveCustomField;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aErrorModel.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Report Nelo log")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};
			LGUnityNelo2Model aErrorModel = new LGUnityNelo2Model();
			aErrorModel.userId = "LGUnitySample_UesrID";
			aErrorModel.key = "CustomField";
			aErrorModel.value = "CustomField Test";
			aErrorModel.level = "error";
			aErrorModel.stabilityCode = "LGUnitySample_Error";
			aErrorModel.location = "100";
			aErrorModel.errorCode = "1003";
			aErrorModel.message = "Nelo2 error test";

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityNelo2ReportError;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aErrorModel.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth - 20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// GET SYSTEM INFO is a plain request answered by getSystemInfoCallback. The other two buttons
	/// assign a handler on mBehavior and then send the matching set request.
	/// </summary>
	private void systemInfoMenu() {

		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "SYSTEM INFO");

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "GET SYSTEM INFO")){
			Action<string> aCallback = (string aParam) => {
				getSystemInfoCallback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityServiceGetSystemInfo;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "background callback")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			Action<string> goBackgroundCallback = (string aParam) => {
				goBackground(aParam);
			};

			// Set before callNative, as with the LAN reverse callbacks. goBackground updates only
			// mResultText and the log.
			mBehavior.goBackgroundCallback = goBackgroundCallback;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnitySetGoBackgroundCallback;
			aRequestModel.request = "reverseCallbackProcess";
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "forground callback")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			Action<string> goForgroundCallback = (string aParam) => {
				goForground(aParam);
			};

			// Same order as the background button: the handler is assigned first, then the set
			// request is sent.
			mBehavior.goForgroundCallback = goForgroundCallback;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnitySetGoForegroundCallback;
			aRequestModel.request = "reverseCallbackProcess";
			aRequestModel.transactionID = random.Next(0,100000000).ToString();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth - 20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// Profile, friends and message requests. Only Get My Profile has its own handler, and that
	/// handler stores the parsed profile in myProfile.
	/// </summary>
	public void channelTestMenu(){
		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "LINE CHANNEL");

		///////////////////////////////////		profile
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get My Profile")){
			Action<string> aCallback = (string aParam) => {
				getMyProfileCallback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityChannelGetMyProfile;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = String.Empty;

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get Profile")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityChannelModel aChannelModelData = new LGUnityChannelModel();
			// userIDs is one comma-separated string rather than a list.
			aChannelModelData.userIDs = "u00000000000000000000000000000001,u00000000000000000000000000000001";

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityChannelGetMyProfile2;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aChannelModelData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get My Friends")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityChannelModel aChannelModelData = new LGUnityChannelModel();
			// Paging pair: start at index 0 and ask for 50 entries.
			aChannelModelData.index = 0;
			aChannelModelData.count = 50;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityChannelGetMyFriends;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aChannelModelData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get Game Friends")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityChannelModel aChannelModelData = new LGUnityChannelModel();
			aChannelModelData.index = 0;
			aChannelModelData.count = 50;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityChannelGetGameFriends;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aChannelModelData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}
		////////////////////////		message

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Send Message")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityChannelModel aChannelModelData = new LGUnityChannelModel();
			aChannelModelData.userIDs = "u00000000000000000000000000000001,u00000000000000000000000000000001, u00000000000000000000000000000002";

			// Message entries are name/value pairs held in an untyped ArrayList, which ToJson
			// serialises along with the rest of the model.
			System.Collections.ArrayList messages = new System.Collections.ArrayList();
			LGUnitySendMsgModel  msg1= new LGUnitySendMsgModel ();
			msg1.name = "title";
			msg1.valueStr = "LINE Party Run";

			LGUnitySendMsgModel  msg2= new LGUnitySendMsgModel ();
			msg2.name = "owner";
			msg2.valueStr = "nickname";

			messages.Add (msg1);
			messages.Add (msg2);

			// The sub, alt and link lists are sent present but empty.
			System.Collections.ArrayList subMsgs = new System.Collections.ArrayList();
			System.Collections.ArrayList altMsgs = new System.Collections.ArrayList();
			System.Collections.ArrayList linkMsgs = new System.Collections.ArrayList ();

			//meta
			aChannelModelData.templateID = "msg_line_game_template_7";
			aChannelModelData.message = messages;
			aChannelModelData.subMsg =subMsgs;
			aChannelModelData.altMsg = altMsgs;
			aChannelModelData.linkMsg = linkMsgs;
			aChannelModelData.toChannelID  = "YOUR_TO_CHANNEL_ID"; 
			// messageEventType is kept as a string, so it is carried as text and not as a number.
			aChannelModelData.messageEventType = "137299299800026303";

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityChnnelSendMessage;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aChannelModelData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth - 20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// Each ranking payload has its own requestId, drawn separately from the transactionID, so the
	/// two usually differ for the same press.
	/// </summary>
	public void rankingTestMenu(){
		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "RANKING");

		///////////////////////////////////		Ranking Score
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Set Score")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			// One score entry at factor 0 and factor type 0. The score is the string "100.0", not
			// a number.
			LGUnityRankingDataWithFactorModel dataFactor = new LGUnityRankingDataWithFactorModel();
			dataFactor.factor = 0;
			dataFactor.factorType = 0;
			dataFactor.score = "100.0";
			ArrayList dataFactorList = new ArrayList();
			dataFactorList.Add(dataFactor);

			LGUnityRankingModel aRankingModelData = new LGUnityRankingModel();
			// First of two draws from random for this press; the second becomes the transactionID.
			aRankingModelData.requestId = random.Next(0,100000000).ToString();
			aRankingModelData.rankingDataWithFactor = dataFactorList;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityRankingSetScore;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aRankingModelData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get Score")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRankingModel aRankingModelData = new LGUnityRankingModel();
			aRankingModelData.requestId = random.Next(0,100000000).ToString();
			// factorList is one comma-separated string of factor numbers.
			aRankingModelData.factorList = "0,1,2,3,4,5";

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityRankingGetScore;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aRankingModelData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get Sorted Score")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRankingModel aRankingModelData = new LGUnityRankingModel();
			aRankingModelData.requestId = random.Next(0,100000000).ToString();
			// isPrev is the string "true", not a bool. Index 0 and count 100 page the sorted list.
			aRankingModelData.isPrev = "true";
			aRankingModelData.factor = 0;
			aRankingModelData.index = 0;
			aRankingModelData.count = 100;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityRankingGetSortedScores;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aRankingModelData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get Ranking Meta Info")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			// Only requestId is set, so the serialised payload carries no other ranking
			// parameters.
			LGUnityRankingModel aRankingModelData = new LGUnityRankingModel();
			aRankingModelData.requestId = random.Next(0,100000000).ToString();

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityRankingGetRankingMetaInfo;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aRankingModelData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "convert Ranking Data SortedScoresData")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			// Builds one score entry and one friend entry, each in its own untyped ArrayList, to
			// send with the current profile.
			LGUnityScoreModel aRankingModelScore = new LGUnityScoreModel();
			aRankingModelScore.mid = "cc";
			aRankingModelScore.score = "100.0";
			ArrayList aScoreList = new ArrayList();
			aScoreList.Add(aRankingModelScore);

			LGUnityFriendModel aRankingModelFriend = new LGUnityFriendModel();
			aRankingModelFriend.mid = "a";
			aRankingModelFriend.displayName = "b";
			aRankingModelFriend.pictureUrl = "c";
			ArrayList aFriendList = new ArrayList();
			aFriendList.Add(aRankingModelFriend);

			LGUnityRankingModel aRankingModelData = new LGUnityRankingModel();
			aRankingModelData.requestId = random.Next(0,100000000).ToString();
			aRankingModelData.scores = aScoreList;
			// myProfile is set only by getMyProfileCallback after a status-0 Get My Profile
			// response. This press therefore depends on that having happened earlier in the
			// session.
			aRankingModelData.myProfile = myProfile.ToJson();
			aRankingModelData.friendes = aFriendList;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityRankingGetRankingMetaInfo;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aRankingModelData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Clear with factor")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRankingModel aRankingModelData = new LGUnityRankingModel();
			aRankingModelData.requestId = random.Next(0,100000000).ToString();
			// Factor 0 is the only parameter besides requestId. Clear All below sends an empty
			// request instead.
			aRankingModelData.factor = 0;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityRankingClear;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aRankingModelData.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Clear All")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityRankingClearAll;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = String.Empty;

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth - 20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// Present requests built from LGUnityPresentModel, with the item and ID fields left empty and
	/// one call paged. Every reply goes through the generic callback.
	/// </summary>
	public void presentTestMenu(){
		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "PRESENT");

		///////////////////////////////////		Present
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Send Present")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityPresentModel aPresentModel = new LGUnityPresentModel();
			aPresentModel.itemId = String.Empty;
			aPresentModel.toMID = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityPresentSendPresent;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aPresentModel.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get Pending Count")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityPresentModel aPresentModel = new LGUnityPresentModel();
			aPresentModel.itemId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityPresentGetPendingCount;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aPresentModel.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get Meta Data")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityPresentModel aPresentModel = new LGUnityPresentModel();
			aPresentModel.itemId = String.Empty;
			aPresentModel.presentId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityPresentGetMetaData;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aPresentModel.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get Pending List")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityPresentModel aPresentModel = new LGUnityPresentModel();
			aPresentModel.itemId = String.Empty;
			// Paging: index 0, count 10.
			aPresentModel.index = 0;
			aPresentModel.count = 10;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityPresentGetPendingList;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aPresentModel.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Accept Present")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityPresentModel aPresentModel = new LGUnityPresentModel();
			aPresentModel.itemId = String.Empty;
			aPresentModel.receivedPresentId = String.Empty;

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityPresentAcceptPresent;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = aPresentModel.ToJson();

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth - 20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// Four requests, each with an empty request string, answered by the generic callback.
	/// </summary>
	public void pushTestMenu(){
		int aRowNum = 0;

		GUI.Box(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "PUSH");

		///////////////////////////////////		Push
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "regist")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityPushRegist;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = String.Empty;

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "Get NNI Client Device Token")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityPushGetNNIClientDeviceToken;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = String.Empty;

			mBehavior.callNative(aCallback, aRequestModel);
		}
		
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "regist push adapter")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityPushRegistPushAdapter;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = String.Empty;

			mBehavior.callNative(aCallback, aRequestModel);
		}
		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "unregist")){
			Action<string> aCallback = (string aParam) => {
				callback(aParam);
			};

			LGUnityRequestDataModel aRequestModel = new LGUnityRequestDataModel();
			aRequestModel.serviceID = (int)LGUnityServiceType.LGUnityPushUnregist;
			aRequestModel.transactionID = random.Next(0,100000000).ToString();
			aRequestModel.request = String.Empty;

			mBehavior.callNative(aCallback, aRequestModel);
		}

		if(GUI.Button(new Rect(mX, getHeight(ref aRowNum), mContentWidth, mContentHeight), "<Back")){
			mMenuIndex = (int)LGTestMenu.LGMainTest;
			mResultText = string.Empty;
		}

		GUI.Label(new Rect(10, getHeight(ref aRowNum), mWidth - 20, mContentHeight), mResultMsg);
	}

	/// <summary>
	/// Handler assigned on mBehavior by the background callback button. It writes only mResultText
	/// and the log; the label draws mResultMsg, which this does not touch.
	/// </summary>
	public void goBackground(string aCall) {
		mResultText = "goBackground!!" + aCall;

		Debug.Log("GO BACK@@@");
	}

	/// <summary>
	/// Counterpart of goBackground for the foreground callback button, with the same effect on
	/// mResultText only.
	/// </summary>
	public void goForground(string aCall) {
		mResultText = "goForground!!" + aCall;

		Debug.Log("GO FORGROUND@@@");
	}

	/// <summary>
	/// Shared by both LAN reverse-callback registrations. It prefixes the received string and
	/// stores it in the buffer only.
	/// </summary>
	public void lanReverseCallback(string aCall) {
		mResultText = "lanReverseCallback!!" + aCall;
	}
	
	/// <summary>
	/// Replaces the working buffer outright and does not copy it into mResultMsg.
	/// </summary>
	private void displayResult(string aParam){
		mResultText = aParam;
	}

	/// <summary>
	/// Generic response handler. It parses through getResponseModel, logs success on status 0 or
	/// the failure message otherwise, then publishes the header built by getResponseModel. RstMsg
	/// goes only to the log here, never to the screen.
	/// </summary>
	private void callback(string aParam){
		LGUnityResponseModel model = getResponseModel(aParam);

		if(model.status == 0)
		{
			Debug.Log("Success!!");
		}
		else
		{
			// Null and empty RstMsg are both treated as no message. For example, status 3 with
			// RstMsg "" logs just "Fail:".
			if(model.RstMsg != null && !model.RstMsg.Equals(string.Empty))
			{
				Debug.Log("Fail:" + model.RstMsg);
			}
			else
			{
				Debug.Log("Fail:");
			}
		}

		// Must come after getResponseModel, which rebuilt mResultText. This is the step that makes
		// the result visible.
		mResultMsg = mResultText;
	}
	
	/// <summary>
	/// Here status carries the login type and is compared with LGUnityLoginType values instead of
	/// 0. Both login kinds parse RstMsg as an LGUnityLoginResult and append the raw RstMsg and its
	/// encryptedInfo.
	/// </summary>
	public void loginResultCallback(string aParam){
		LGUnityResponseModel model = getResponseModel(aParam);
		
		if(model.status == (int)LGUnityLoginType.LGUnityLineLogin)
		{
			Debug.Log("LINE LOGIN RstMsg:" + model.RstMsg);
			// RstMsg must itself be JSON, since it is parsed a second time here into the login
			// result.
			LGUnityLoginResult aLoginResult = LitJson.JsonMapper.ToObject<LGUnityLoginResult>(model.RstMsg);
			Debug.Log("encryptedInfo:" + aLoginResult.encryptedInfo);

			mResultText = mResultText + "RstMsg:" + model.RstMsg + "\n";
			mResultText = mResultText + "encryptedInfo:" + aLoginResult.encryptedInfo;
		}
		else if(model.status == (int)LGUnityLoginType.LGUnityGuestLogin)
		{
			Debug.Log("GUEST LOGIN RstMsg:" + model.RstMsg);
			LGUnityLoginResult aLoginResult = LitJson.JsonMapper.ToObject<LGUnityLoginResult>(model.RstMsg);
			Debug.Log("encryptedInfo:" + aLoginResult.encryptedInfo);

			mResultText = mResultText + "RstMsg:" + model.RstMsg + "\n";
			mResultText = mResultText + "encryptedInfo:" + aLoginResult.encryptedInfo;
		}
		else
		{
			// Any other status only logs. The screen still gets the header, because mResultMsg is
			// set below on every path.
			Debug.Log("Login fail");
		}

		mResultMsg = mResultText;
	}
	
	/// <summary>
	/// Accepts either login type. On a match, gameToken is shown and kept in the field. On any
	/// other status, only the header reaches the screen and the field keeps its previous value.
	/// </summary>
	public void loginVerifyCallback(string aParam){
		LGUnityResponseModel model = getResponseModel(aParam);
		
		if(model.status == (int)LGUnityLoginType.LGUnityLineLogin 
			|| model.status == (int)LGUnityLoginType.LGUnityGuestLogin)
		{
			LGUnityLoginVerificationModel aLoginVerification = LitJson.JsonMapper.ToObject<LGUnityLoginVerificationModel>(model.RstMsg);
			Debug.Log("gameToken:" + aLoginVerification.gameToken);

			mResultText = mResultText + "RstMsg:" + model.RstMsg + "\n";
			mResultText = mResultText + "gameToken:" + aLoginVerification.gameToken;

			// Stored in the field so it outlasts this callback.
			gameToken = aLoginVerification.gameToken;
		}

		mResultMsg = mResultText;
	}

	/// <summary>
	/// On status 0, parses RstMsg as an LGUnityLANAppInfoModel and appends five fields, one per
	/// line, after the raw RstMsg. On other statuses, only the header is shown.
	/// </summary>
	public void getAppInfoCallback(string aParam){
		LGUnityResponseModel model = getResponseModel(aParam);

		if(model.status == 0)
		{
			Debug.Log("RstMsg:" + model.RstMsg);
			LGUnityLANAppInfoModel aLANInfoData = LitJson.JsonMapper.ToObject<LGUnityLANAppInfoModel>(model.RstMsg);
			Debug.Log("version:" + aLANInfoData.version);
			Debug.Log("versionCode:" + aLANInfoData.versionCode);
			Debug.Log("marketBrowserLink:" + aLANInfoData.marketBrowserLink);
			Debug.Log("marketShortUrl:" + aLANInfoData.marketShortUrl);
			Debug.Log("extras:" + aLANInfoData.extras);

			mResultText = mResultText + "RstMsg:" + model.RstMsg + "\n";
			mResultText = mResultText + "version:" + aLANInfoData.version + "\n";
			mResultText = mResultText + "versionCode:" + aLANInfoData.versionCode + "\n";
			mResultText = mResultText + "marketBrowserLink:" + aLANInfoData.marketBrowserLink + "\n";
			mResultText = mResultText + "marketShortUrl:" + aLANInfoData.marketShortUrl + "\n";
			mResultText = mResultText + "extras:" + aLANInfoData.extras;
		}

		mResultMsg = mResultText;
	}

	/// <summary>
	/// On status 0, parses RstMsg as an LGUnityBoardNewCountModel and appends newCount after the
	/// raw RstMsg. Otherwise, only the header is shown.
	/// </summary>
	public void getBoardNewCountCallback(string aParam){
		LGUnityResponseModel model = getResponseModel(aParam);

		if(model.status == 0)
		{
			Debug.Log("RstMsg:" + model.RstMsg);
			LGUnityBoardNewCountModel aBoardNewCount = LitJson.JsonMapper.ToObject<LGUnityBoardNewCountModel>(model.RstMsg);
			Debug.Log("newCount:" + aBoardNewCount.newCount);

			mResultText = mResultText + "RstMsg:" + model.RstMsg + "\n";
			mResultText = mResultText + "newCount:" + aBoardNewCount.newCount;
		}

		mResultMsg = mResultText;
	}

	/// <summary>
	/// On status 0, parses RstMsg as an LGUnitySystemInfoModel and appends language and country.
	/// Otherwise, only the header is shown.
	/// </summary>
	public void getSystemInfoCallback(string aParam) {
		LGUnityResponseModel model = getResponseModel(aParam);

		if(model.status == 0)
		{
			Debug.Log("RstMsg:" + model.RstMsg);
			LGUnitySystemInfoModel aSystemInfo = LitJson.JsonMapper.ToObject<LGUnitySystemInfoModel>(model.RstMsg);
			Debug.Log("language:" + aSystemInfo.language);
			Debug.Log("country:" + aSystemInfo.country);

			mResultText = mResultText + "RstMsg:" + model.RstMsg + "\n";
			// No newline separates these two appends, so they share one line, for example
			// "language:jacountry:JP".
			mResultText = mResultText + "language:" + aSystemInfo.language;
			mResultText = mResultText + "country:" + aSystemInfo.country;
		}
		
		mResultMsg = mResultText;
	}

	/// <summary>
	/// Shared first step of every response handler. It maps the JSON to LGUnityResponseModel, logs
	/// the three header fields and resets mResultText to them, one per line. Because it clears the
	/// buffer, callers append only after calling it. For example, serviceID 5, status 0 and
	/// transactionID "4521" give "serviceID:5", "status:0" and "transactionID:4521" on three lines.
	/// </summary>
	private LGUnityResponseModel getResponseModel(string aParam){
		LGUnityResponseModel model = LitJson.JsonMapper.ToObject<LGUnityResponseModel>(aParam);
		Debug.Log("status:" + model.status);
		Debug.Log("transactionID:" + model.transactionID);
		Debug.Log("serviceID:" + model.serviceID);
		
		// Discards whatever a previous response or reverse callback left in the buffer.
		mResultText = string.Empty;
		mResultText = mResultText + "serviceID:" + model.serviceID + "\n";
		mResultText = mResultText + "status:" + model.status + "\n";
		mResultText = mResultText + "transactionID:" + model.transactionID + "\n";

		return model;
	}

	/// <summary>
	/// On status 0, parses RstMsg into the myProfile field and appends displayName and mid after
	/// the raw RstMsg.
	/// </summary>
	private void getMyProfileCallback(string aParam){
		LGUnityResponseModel model = getResponseModel(aParam);

		if(model.status == 0)
		{
			Debug.Log("RstMsg:" + model.RstMsg);
			// Stored in the field rather than a local so the ranking conversion button can
			// serialise it later. A non-zero status leaves any earlier profile in place.
			myProfile = LitJson.JsonMapper.ToObject<LGUnityProfileModel>(model.RstMsg);
			Debug.Log("displayName:" + myProfile.displayName);
			Debug.Log("mid:" + myProfile.mid);
			
			mResultText = mResultText + "RstMsg:" + model.RstMsg + "\n";
			mResultText = mResultText + "displayName:" + myProfile.displayName;
			mResultText = mResultText + "mid:" + myProfile.mid;
		}
		
		mResultMsg = mResultText;
	}
	
	/// <summary>
	/// Returns the y for the current row and advances the counter: y = 100*row + 10*(row+1), which
	/// is 110*row + 10 with the 100-pixel content height. Row 0 gives 10, row 1 gives 120 and row 2
	/// gives 230, so each control has a 10-pixel gap above it. Each control must make exactly one
	/// call, in drawing order, because every call uses up a row.
	/// </summary>
	private int getHeight(ref int aRowNum)
	{
		int aHight = mContentHeight * aRowNum;

		// Incremented before the gap is added, which is why row 0 still gets a 10-pixel top
		// margin.
		aRowNum = aRowNum + 1;

		return aHight + ((aRowNum) * 10);
	}

	/// <summary>
	/// Builds a new style on each call: blue, bold, 22-point text centred in its rect.
	/// </summary>
	private GUIStyle boxStyle()
	{
		GUIStyle style = new GUIStyle();
		style.normal.textColor = Color.blue;
		style.fontSize = 22;
		style.fontStyle = FontStyle.Bold;
		style.alignment = TextAnchor.MiddleCenter;
		return style;
	}

	/// <summary>
	/// Besides returning a white, bold, centred style, this sets GUI.backgroundColor and GUI.color.
	/// Those are global GUI state, so they tint the controls drawn after the call.
	/// </summary>
	private GUIStyle messageBoxStyle()
	{
		GUIStyle style = new GUIStyle();
		style.normal.textColor = Color.white;
		style.fontSize = 22;
		style.fontStyle = FontStyle.Bold;
		style.alignment = TextAnchor.MiddleCenter;
		
		GUI.backgroundColor = Color.blue;
		GUI.color = Color.blue;
		return style;
	}
}
