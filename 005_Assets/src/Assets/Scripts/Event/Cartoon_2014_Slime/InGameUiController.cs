/*
 * In-game HUD controller, registered as a singleton while enabled, that keeps the screen awake.
 * InitUi caches GameInfo and child objects and forces single map mode. It then calls RestartProc,
 * which resets the camera, effects and labels and shows the boss intro. Update calls
 * CheckIntroBossAni each frame. Once the boss animation stops, that check starts the HP fill and
 * the Countdown coroutine. Countdown steps through 3-2-1, launches the boss and the AI runners,
 * shows Go, destroys the countdown objects and calls Game_Start.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class InGameUiController : BasePanel {
	#region singleton

	/// <summary>
	/// Resolves through Singleton, which OnEnable and OnDisable register and unregister.
	/// </summary>
	public static InGameUiController Instance { get { return common.util.Singleton<InGameUiController>.Instance; } }

	#endregion
	
	private Transform CountdownUi;
	/// <summary>
	/// Indexed by GAME_CNT_SE values; InitUi fills these slots.
	/// </summary>
	private GameObject[] countdownObj = new GameObject[(int)GameDefine.GAME_CNT_SE.GAMECOUNT_MAX];
	
	public GameObject currencyObj;
	
	public InGameCoinLabelBehaviour coinLabel;
	public InGameStarLabelBehaviour starLabel;
	
	public UIButton pauseButton;
	public Transform pauseObj;
	
	public GameObject feverGroupObj;
	public GameObject bonusGroupObj;
	
	public ParticleEffect		bonusParticle;
	
	public BoosterSlot itemSlot;
	
	public DistanceMarker distanceMarker;
	
	public CenterFontEffectBehaviour centerEffect;
	
	private GameInfo gameInfo;
	
	public UILabel distanceLabel;
	
	public InGameHp ingameHp;
	public BonusTimeUI  bonusTime;
	public GameObject gameItemSlotObj;
	public NetworkPanelBehaviour networkPanel;
	private tk2dSpriteAnimator bossAnimation;
	
	public UILabel mapNameLabel;
	/// <summary>
	/// Cleared and reused by Update every frame to build the map label.
	/// </summary>
	StringBuilder sb = new StringBuilder();
	
	public Animation aniWaterCup;
	public UISpriteAnim sprAniWaterCup;
	
	public GameObject objShine;
	
	public Animation aniBossAni;
	private GameSoundBehaviour soundManager = null;
	
	private RaceRank[] arrRank = new RaceRank[4];
	private UISprite[] gameItemSlot = new UISprite[4];
	
	private int f;
	
	/// <summary>
	/// Last values sent to the labels. Because they start at 0, the RefreshCurrencyLabel(0, 0) call
	/// in RestartProc writes nothing.
	/// </summary>
	private int curStarScore = 0;
	private int curCoinScore = 0;
	
	private bool bChkIntroBoss = false;
	
	public override void Init()
	{
	}
	
	void OnEnable()
	{
		common.util.Singleton<InGameUiController>.OnEnable( this );
		
		// Keeps the screen on while the HUD is enabled; OnDisable restores the system setting.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	void OnDisable()
	{
		common.util.Singleton<InGameUiController>.OnDisable( this );
		
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	public void InitUi() {
		
		gameInfo = GameInfo.GetInstance ();
		soundManager = GameSoundBehaviour.Instance;
		
		gameInfo.MapMode = VariousData.Map_Mode.Map_Single1;
		gameInfo.TempMapMode = VariousData.Map_Mode.Map_Single1;
		
		pauseObj = transform.FindChild("PauseButton");
		
		starLabel.Init();
		coinLabel.Init();
		
		Transform gameItemSlotTrans = transform.FindChild("BoosterSlot");
		
		for(f=0;f<4;++f) {
			// Slots are found as ItemSlot#1 to ItemSlot#4 and start hidden.
			gameItemSlot[f] = gameItemSlotTrans.FindChild("ItemSlot#"+(f+1)).GetComponent<UISprite>();
			gameItemSlot[f].enabled = false;
		}
		
		centerEffect.Init();
		
		CountdownUi = transform.FindChild("CountDownGroup");
		countdownObj[(int)GameDefine.GAME_CNT_SE.GAMECOUNT_1_NUM]   = CountdownUi.FindChild("#1").gameObject;
		countdownObj[(int)GameDefine.GAME_CNT_SE.GAMECOUNT_2_NUM]   = CountdownUi.FindChild("#2").gameObject;
		countdownObj[(int)GameDefine.GAME_CNT_SE.GAMECOUNT_3_NUM]  	= CountdownUi.FindChild("#3").gameObject;
		countdownObj[(int)GameDefine.GAME_CNT_SE.GAMECOUNT_GO_NUM]	= CountdownUi.FindChild("#Go").gameObject;
		countdownObj[(int)GameDefine.GAME_CNT_SE.GAMECOUNT_INTROBOSS] = CountdownUi.FindChild("IntroBoss").gameObject;
		
		countdownObj[(int)GameDefine.GAME_CNT_SE.GAMECOUNT_MARK] = CountdownUi.FindChild("Mark").gameObject;
		
		// Parks the countdown group off-screen at y 1000 until ShowCountdown moves it to the
		// origin.
		CountdownUi.localPosition = new Vector3 (0.0f, 1000f, 0.0f);
		
		gameInfo.InitFever(bonusGroupObj);
	
		RestartProc();
	}
	
	public void RestartProc() {
		GameCameraBehaviour.Instance.init ();
		centerEffect.Clear ();
		
		RefreshCurrencyLabel(0, 0);
		
		// countDown만 보여준다.
		ShowCountdown ();
	}
	/// <summary>
	/// Plays the bling sound 0.4 seconds after the intro starts.
	/// </summary>
	IEnumerator game_bling()
    {
        yield return new WaitForSeconds(0.4f);
        GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_bling);
    }
	
	private void ShowCountdown() {		
		currencyObj.SetActive ( false );
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_1_NUM].SetActive ( false );
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_2_NUM].SetActive ( false );
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_3_NUM].SetActive( false );
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_GO_NUM].SetActive( false );
		// Only the boss intro is visible at this point. bChkIntroBoss arms CheckIntroBossAni to
		// start the countdown when the boss animation ends.
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_INTROBOSS].SetActive ( true );
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_MARK].SetActive( false );
        StartCoroutine(game_bling());
        bChkIntroBoss = true;
		
		CountdownUi.localPosition = new Vector3 ( 0.0f, 0.0f, 0.0f );
	}
	
	private void BeginCountdown() {
		StartCoroutine(Countdown ());
	}
	
	private IEnumerator Countdown() {
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_1_NUM].SetActive ( false );
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_2_NUM].SetActive ( false );
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_3_NUM].SetActive( true );
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_GO_NUM].SetActive( false );
		soundManager.PlaySound ( GameDefine.GameSound.game_start, .2f );
		// Offline play and free play skip the enable-item request.
		if (BootStrapBehaviour.isOffLineMode) {
			
		} else {
			if( false == UserAccount.IsFreePlay() )
				WPEnableItem.Request (this.Recv_EnableItem, null);
		}
		
		Animation curAnim = countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_3_NUM].animation;
		// Each number stays up for the length of its own animation clip.
		yield return new WaitForSeconds( curAnim.clip.length );
		
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_3_NUM].SetActive( false );
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_2_NUM].SetActive( true );
		
		curAnim = countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_2_NUM].animation;
		yield return new WaitForSeconds( curAnim.clip.length );
		
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_2_NUM].SetActive( false );
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_1_NUM].SetActive( true );
		
		curAnim = countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_1_NUM].animation;
		yield return new WaitForSeconds( curAnim.clip.length );
		
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_1_NUM].SetActive( false );
		// The boss starts running right after "1". The mark follows 0.3 seconds later, and the
		// runners start 0.4 seconds after that.
		RaceManager.Instance.ai_boss.FastRun ();
		
		yield return new WaitForSeconds (.3f);
		
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_MARK].SetActive( true );
		yield return new WaitForSeconds (.4f);
		
		for(int i = 0; i < 4; i++)
		{
			// Empty runner slots are skipped.
			if (RaceManager.Instance.ai_Runner[i] == null) 
			{
				continue;
			}

			RaceManager.Instance.ai_Runner[i].Game_Start( AI_Runner.ScenarioAI.SA_Run_Fast );
		}
		
		// 카운트 에니메이션 종료
		countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_GO_NUM].SetActive( true );
		curAnim = countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_GO_NUM].animation;

		distanceMarker.BeginMarker();

		yield return new WaitForSeconds( curAnim.clip.length );
		
		// After this loop every countdownObj entry refers to a destroyed object.
		foreach(GameObject go in countdownObj)
			Destroy(go);
		
		CountdownUi.gameObject.SetActive( false );
		currencyObj.SetActive ( true );
		
		AbstractInitGame.Instance.Game_Start ();
		yield break;
	}
	
	/// <summary>
	/// Polled from Update; fires once when the boss animation stops, then clears its flag.
	/// </summary>
	private void CheckIntroBossAni() {
		if(bChkIntroBoss == false)
			return;
		
		if(!aniBossAni.isPlaying) {
			ingameHp.FillHp(FillHPEnd);
			countdownObj [(int)GameDefine.GAME_CNT_SE.GAMECOUNT_INTROBOSS].SetActive ( false );
			BeginCountdown ();
			bChkIntroBoss = false;
		}
	}
	
	private void Recv_EnableItem( DaldaRo.AsyncHttpCommand<ReqEnableItem, ResEnableItem> cmd )
	{
		if( WPEnableItem.PreCheck(cmd, this.Recv_EnableItem) == false )
			return;
		
	}
	
	private void FillHPEnd() {
	}
	
	/// <summary>
	/// Pushes only values that changed since the last call.
	/// </summary>
	public void RefreshCurrencyLabel(int starScore, int coinScore)
	{
		if(curStarScore != starScore) {
			starLabel.SetScoreLable(starScore);
			curStarScore = starScore;
		}
		
		if(curCoinScore != coinScore) {
			coinLabel.SetScoreLable(coinScore);
			curCoinScore = coinScore;
		}
	}
	
	public void SetPauseButtonActive(bool _active)
	{
		pauseButton.enabled = _active;
	}
	
	/// <summary>
	/// Disables the button while the pause panel is open; PausePanelBehaviour enables it again
	/// after the resume countdown.
	/// </summary>
	void OnClickPause()
	{
		pauseButton.SetEnabled ( false );
		
		UiGamePanelController.Instance.ShowPausePanel();
	}
	
	public void SetPauseEnabled( bool enable )
	{
		pauseButton.SetEnabled ( enable );
	}
	
	void Update()
	{
		if( Input.GetKeyDown( KeyCode.Alpha1 ) )
		{
			InGameUiController.Instance.Init();
		}

		if( Input.GetKeyDown( KeyCode.Alpha2 ) )
		{
		}

		// Debug key: sorts the joined-user list ascending by the sum of the three mission counts,
		// holding the list's SyncRoot lock, then logs each sum.
		if( Input.GetKeyDown( KeyCode.Alpha0 ) )
		{
			TCPPacketController tcp = TCPPacketController.Instance;
			
			lock(((ICollection)tcp.m_JoinUserInfoList).SyncRoot) 
			{
				tcp.m_JoinUserInfoList.Sort(
					delegate(PTROOMJOINUSERINFO p1, PTROOMJOINUSERINFO p2)
				    {
						int p1Value = p1.mission1_current_count + p1.mission2_current_count + p1.mission3_current_count;
						int p2Value = p2.mission1_current_count + p2.mission2_current_count + p2.mission3_current_count;
						
						return p1Value.CompareTo( p2Value );
					}
				); 
			}
			
			log.Debug("#################################");
			for( int i = 0; i < tcp.m_JoinUserInfoList.Count; ++i )
			{
				PTROOMJOINUSERINFO info = tcp.m_JoinUserInfoList[i];
				
				log.Debug( "[{0}] : {1}", i, info.mission1_current_count + info.mission2_current_count + info.mission3_current_count );
			}
		}
		
		// The map label is refreshed each frame once InitUi has set gameInfo.
		if ( mapNameLabel != null && gameInfo != null)
		{
			sb.Length = 0;
			sb.Append("map - ").Append(gameInfo.ShowMapIndex);
			mapNameLabel.text = sb.ToString();
		}
		
		CheckIntroBossAni ();
	}

	protected override void OnShowBegin () { }
	protected override void OnShowEnd () { }
	protected override void OnHideBegin () { }
	protected override void OnHideEnd () { }
	
	/// <summary>
	/// Minigame mode swaps the item slots for the bonus-time display; normal mode swaps back.
	/// </summary>
	public void ChangeUiMode(bool isMinigame)
	{
		if(isMinigame)
		{
			gameItemSlotObj.SetActive(false);
			bonusTime.SetVisible(true);
		}
		else
		{
			gameItemSlotObj.SetActive(true);
			bonusTime.SetVisible(false);
		}
	}
	
	/// <summary>
	/// Activates t's FeverUI object, lines the bonus particle up with t on x, and starts the
	/// particle effect.
	/// </summary>
	public void ShowBonusParticle(Transform t)
	{		
		GameInfo gameInfo = GameInfo.GetInstance();
		t.GetComponent<FeverUI>().gameObject.SetActive( true );
		
		Transform particleTransform = bonusParticle.transform;
		Vector3 position = particleTransform.localPosition;
		position.x = t.localPosition.x;
		particleTransform.localPosition = position;

		bonusParticle.AddActivateEvent( t, true, 0.9f );
		bonusParticle.StartEffect();
	}
}
