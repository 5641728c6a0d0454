/*
 * Shows the end-of-game result screen: counts score, coin, experience and bonuses up from zero,
 * marks a new weekly best, and queues rank and level-up popups. Init fills the labels, then either
 * queues the popups at once when GameConfig.GAME_RESULT_POPUP is set or requests game data and
 * ranking from the server, whose reply queues them. While that request is pending, rankingRequest
 * blocks OnClickOk. OnClickOk is also hooked to PopupBehaviour.onStackEmpty and closes the panel
 * once the popup stack is empty. BeginNumberCounter starts the counters after the game-over
 * animation.
 */
using UnityEngine;
using System.Collections.Generic;


public class GameResultPanel : PopupBehaviour {
	
	/// <summary>
	/// Static rank numbers compared in Recv_GetGameDataNRanking; a lower postRanking queues the
	/// rank popup.
	/// </summary>
	public static int preRanking = 0;
	public static int postRanking = 0;
	
	public NumberCounter score;
	public NumberCounter levelBonus;
	public UILabel      levelBonusPercent;
	public NumberCounter coin;
	public UILabel      coinBonusPercent;
	public NumberCounter exp;
	public UILabel      expBonusPercent;
	
	public UILabel      charBonusPercent;
	public GameObjectSwitch thumbnail;
	
	public UILabel eventDesc;	
	
	public GameObject  retryButton;
	public AccountLevelUpPopup levelUpPopup;
	public PopupBehaviour level7RewardPopup;
	public RankPopup rankPopup;	
	public PopupBehaviour resultPopup;
	
	public PopupBehaviour showOffPopup;
	public PopupBehaviour timelinePopup;
	public PopupBehaviour guestLoginPopup;
	
	public GameObject newRecord;
	public UILabel level;
	
	private List<NumberCounter> counters;
	
	/// <summary>
	/// Static level compared with the level in the server reply to decide on the level-up popup.
	/// </summary>
	public static int oldLevel;
	
	bool isPlayOnPause;
	
	public NumberCounter CharacterBonus;
	public NumberCounter HitBonus;
	
	public GameObject bestScoreGroup;
	public UILabel BestScore;
	
	public GameObject ExpEventBonusGroup;
	public GameObject CoinEventBonusGroup;
	public UILabel CoinBonusLabel;
	public UILabel ExpBonusLabel;
	
	public Animation newRecordAnim;//NEW RECORD 애니메이션 재생을 담당
	private AnimationState newRecordAnimState;
	/// <summary>
	/// Real time of the last manual animation step, used while the game is paused.
	/// </summary>
	private float lastRealTime;		
	
	public GameObject CoinX2;
	public GameObject ExpX2;
	
	public Animation anim_gameover;
	public GameObject loadGameLevel;	
	public override void Init ()
	{
		counters = new List<NumberCounter>();
		counters.Add(score);
		counters.Add(coin);
		counters.Add(exp);	
		counters.Add(levelBonus);	
		counters.Add(CharacterBonus);
		counters.Add(HitBonus);
		
		retryButton.SetActive(!UserAccount.IsFreePlay());
		bestScoreGroup.SetActive( !UserAccount.IsFreePlay() );
		NGUIUtil.Reposition(retryButton.transform);
		
		BestScore.currency = UserAccount.WeekBestScore;
		
		resultPopup.EnqueuePanel();


		RankingData myRanking = UserAccount.GetMyRanking();

		// "P0" formats a ratio as a whole percent, so 0.25 shows as 25 percent.
		levelBonusPercent.text = GameData.GetExpEffect(UserAccount.Level).effect.ToString("P0");	
		coinBonusPercent.text = string.Format("(Bonus + {0})", GameInfo.GetInstance().GoldBonusRatio.ToString("P0"));	
		expBonusPercent.text  = string.Format("(Bonus + {0})", GameInfo.GetInstance().ExpBonusRatio.ToString("P0"));	
			
		bool isNewRecord = UserAccount.NextWeekBestScore < GameInfo.GetInstance().ScoreResult ;
			
			
						
		newRecord.SetActive(isNewRecord);
		
		if (isNewRecord) {
			GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.ui_stamp, 2.5f, gameObject);
		}
		
		charBonusPercent.text = GameInfo.GetInstance().ScoreBonusRatio.ToString("P0");
		// With timeScale at 0 the new-record animation would not advance by itself, so Update
		// steps it by real time.
		isPlayOnPause = Time.timeScale == 0;
		if(isPlayOnPause) {
			InitPlayOnPause();
		}	
			
		// Shows the level before the config branch below can increment it.
		level.text = UserAccount.Level.ToString();
		
		if (GameConfig.GAME_RESULT_POPUP) {			
			UserAccount.Level++;			
			// Needs at least one ranking entry; with a single entry, Min(1, 0) makes both
			// arguments the same entry.
			rankPopup.Set(UserAccount.myRankingList[0], UserAccount.myRankingList[System.Math.Min(1, UserAccount.myRankingList.Count - 1)]);
			rankPopup.EnqueuePanel();
			levelUpPopup.EnqueuePanel();
	
		}	else if (!BootStrapBehaviour.isOffLineMode){			
			// Set before the request so OnClickOk and best-score sharing ignore clicks until the
			// reply clears it.
			rankingRequest = true;
			WPGetGameDataNRanking.Request(Recv_GetGameDataNRanking);
		}
		
		MissionManager.Instance.Save(GameInfo.GetInstance().ResetMissionCounter);
		
		CoinX2.SetActive(false);
		ExpX2.SetActive(false);
		
		switch(GameInfo.GetInstance().randomItem)
		{
		    case GameInfo.RandomItem.RI_GoldDouble:
			CoinX2.SetActive(true);
		        break;
		    case GameInfo.RandomItem.RI_ExpDouble:
			ExpX2.SetActive(true);
		        break;
		}
		
		// Registered as the stack-empty callback, so the panel closes after the last queued popup.
		PopupBehaviour.onStackEmpty = OnClickOk;
		UiPanelManager.retryGame = false;
		
		// The game-over clip plays without regard to time scale, and BeginNumberCounter is passed
		// as the callback to run after it.
		StartCoroutine(common.AnimationUtil.PlayIgnoreScale(anim_gameover, "InGame_GameOver", BeginNumberCounter));
		
	}
	
	bool rankingRequest = false;
	private void Recv_GetGameDataNRanking(DaldaRo.AsyncHttpCommand<ReqGetGameDataNRanking, ResGetGameDataNRanking> cmd) {
		// Returns at once when PreCheck rejects the reply, leaving rankingRequest unchanged.
		if(!WPGetGameDataNRanking.PreCheck(cmd, Recv_GetGameDataNRanking)) return;

		UserAccount.LoadDataWithCMD(cmd);
        if (postRanking < preRanking)
        {
            RankingData myRanking = UserAccount.GetMyRanking();
            // The rank popup gets the player's entry and the entry at the next rank number.
            RankingData nextRanking = UserAccount.GetRanking(myRanking.rank + 1);
            rankPopup.Set(myRanking, nextRanking);
            rankPopup.EnqueuePanel();
            
        }

		if(cmd.res.level != oldLevel) {
			levelUpPopup.EnqueuePanel();
		}
		rankingRequest = false;
	}
	
	private void Recv_GetItemList(DaldaRo.AsyncHttpCommand<ReqGetItemList, ResGetItemList> cmd) {
		if(!WPGetItemList.PreCheck(cmd, Recv_GetItemList)) return;
		UserAccount.SetItems(cmd.res.itemList);
	}
		
	private void InitPlayOnPause() {		
		newRecordAnimState = newRecordAnim[newRecordAnim.clip.name];		
		lastRealTime = Time.realtimeSinceStartup;
	}
	
	private void OnClickOk()
	{
		// Ignored while the ranking request is pending; the panel hides, and the callback is
		// cleared, only once no popup is left on the stack.
		if(rankingRequest) return;
		newRecord.SetActive(false);
		if(PopupBehaviour.Peek() == null) {
			HidePanel();
            loadGameLevel.SetActive(true);
			PopupBehaviour.onStackEmpty = null;
		}
	}
	
	private void OnClickRetry() {
		UiPanelManager.retryGame = true;
		resultPopup.HidePanel();
		OnClickOk();
	}
			
	private void OnClickShareBestScore() {
		if(rankingRequest) return;
		if(LineManager.Instance.IsGuestLogin) {
			guestLoginPopup.ShowPanel();
			return;
		}

		
		// The score is sent only when the delegate handed to the timeline popup is run.
		timelinePopup.ShowMessage(null , delegate() {
			WPSendTimeline.RequestBestScore(GameInfo.GetInstance().ScoreResult , CheckSendTimeline);
		});
		
	}
	
	private void OnClickShareNextLevel() {
		if(LineManager.Instance.IsGuestLogin) {
			guestLoginPopup.ShowPanel();
			return;
		}

		timelinePopup.ShowMessage(null , delegate() {
			WPSendTimeline.RequestNextLevel(UserAccount.Level , CheckSendTimeline);	
		});		
	}
	
	private void OnClickShowOff() {
		if(LineManager.Instance.IsGuestLogin) {
			guestLoginPopup.ShowPanel();
			return;
		}
		WPSendTimeline.RequestNextLevel(UserAccount.Level , CheckSendTimeline);	
	}
	
	private void CheckSendTimeline(DaldaRo.AsyncHttpCommand<ReqSendTimeline, ResSendTimeline> cmd) {
		if(!WPSendTimeline.PreCheck(cmd , CheckSendTimeline)) return;
		// Reports success and passes OnClickOk as the message's callback.
		MessagePopup.ShowMessage(MessagePool.Get("Timeline send complete"), OnClickOk);
	}
	
	private void InviteFriendCallback(string str) {
		OnClickOk();
	}
	

	
	private void StopNumberCounting()
	{
		foreach (var c in counters)
			c.Stop();
	}
	
	private  bool IsRunning() {
		foreach (var c in counters)
			if (c.IsRunning())
				return true;
		
		return false;
	}
	
	protected override void OnShowBegin() {
		base.OnShowBegin();
		UserCharData charData = UserAccount.GetUserCharData();
		
		thumbnail.Set( UserAccount.IsCharEvent() );//코스프레 캐릭터라면 이벤트 캐릭터 일러스트를 사용
		
		UITexture texture = thumbnail.GetComponentInChildren<UITexture>();
		
		// Resources.Load with "as Texture" yields null when the path is missing or holds another
		// type.
		texture.mainTexture = Resources.Load(charData.GetProfilePath()) as Texture;		
		
		GameSoundBehaviour.Instance.PlayBGM(GameDefine.GameSound.music_result);
	}
	
	void PlayNewRecordAnimOnPause() {
		if(isPlayOnPause) {
			// Adds the real time elapsed since the last step to the clip time and samples the
			// pose, so 0.02 seconds between frames moves the clip 0.02 seconds on; stepping ends
			// once normalizedTime reaches 1.
			newRecordAnimState.time = newRecordAnimState.time + Time.realtimeSinceStartup - lastRealTime;
			newRecordAnim.Sample();					
			lastRealTime = Time.realtimeSinceStartup;
			isPlayOnPause = newRecordAnimState.normalizedTime < 1;
		}
	}
	
	void Update() {
		PlayNewRecordAnimOnPause();
	}
	
	void BeginNumberCounter() {
		GameInfo gameInfo = GameInfo.GetInstance();
		
		float coinBonus = 1.0f;
		float expBonus = 1.0f;
		
		float itemBonusPercent = 0f;
		
		List<InGameEvent> inGameEvents = GameData.InGameEvent;
		
		// Each event overwrites the grade bonus, so the label shows the last event's value, while
		// experience and coin multipliers multiply together: events with expBonus 2 and 1.5 give x
		// 3. A grade outside S to C keeps the previous value.
		foreach(InGameEvent evt in inGameEvents)
		{
			switch( UserAccount.GetUserCharData().grade )
			{
				case CHAR_GRADE.S:
					itemBonusPercent = evt.itemBonusS;
					break;
				case CHAR_GRADE.A:
					itemBonusPercent = evt.itemBonusA;
					break;
				case CHAR_GRADE.B:
					itemBonusPercent = evt.itemBonusB;
					break;
				case CHAR_GRADE.C:
					itemBonusPercent = evt.itemBonusC;
					break;
			}
			
			eventDesc.text = "Score x" + itemBonusPercent.ToString();
			
			expBonus *= evt.expBonus;
			coinBonus *= evt.gameMoneyBonus;
		}
		
		if( expBonus > 1 )
		{
			ExpEventBonusGroup.SetActive(true);
			
			ExpBonusLabel.text = "x " + expBonus.ToString();
		}
		
		if( coinBonus > 1 )
		{
			CoinEventBonusGroup.SetActive(true);
			
			CoinBonusLabel.text = "x " + coinBonus.ToString();
		}
		
		score.Begin(0, gameInfo.ScoreResult);
		coin.Begin(0, gameInfo.GoldResult);
		exp.Begin(0, gameInfo.ExpResult);
		
		// Bonus scores are cast to int, dropping any fraction.
		CharacterBonus.Begin(0,(int)(gameInfo.CharBonusScore) );
		HitBonus.Begin(0,(int)gameInfo.HitBonusScore);
		levelBonus.Begin(0, gameInfo.LevelBonusResult);
	}
}
