/*
 * Runs the in-game UI panels and the end-of-game flow. Init must run first: it caches the
 * transform, registers the pause and in-game panels by their runtime type for GetPanel, and caches
 * GameInfo. SetGameOver records the game, then either ends it locally or sends results to the
 * server. The response, or a local path, loads the next scene. Pause requests from the app
 * lifecycle open the pause panel unless the game is over.
 */
using UnityEngine;
using System.Collections.Generic;
using common.util;

public class UiGamePanelController : MonoBehaviour
{
    const int PANEL_COUNT = 5;
    const int PAUSE_PANEL = 2;
    const int INGAME_UI_PANEL = 4;

    /// <summary>
    /// Init fills only the PAUSE_PANEL and INGAME_UI_PANEL slots, so the other three stay null.
    /// </summary>
    BasePanel[] panels = new BasePanel[PANEL_COUNT];
    Dictionary<System.Type, BasePanel> panelTypes = new Dictionary<System.Type, BasePanel>();

    
	Transform t;
	Vector3 pos;
	GameInfo gameInfo;

    [HideInInspector]
    public bool endDataSync=true;
    public static bool isOffLineMode = false;

    void OnEnable()
    {
        Singleton<UiGamePanelController>.OnEnable(this);
    }

    void OnDisable()
    {
        Singleton<UiGamePanelController>.OnDisable(this);

        if (GameSoundBehaviour.Instance != null)
        {
            GameSoundBehaviour.Instance.StopBGM();
        }
    }

    public static UiGamePanelController Instance
    {
        get { return Singleton<UiGamePanelController>.Instance; }
    }


    public void Init()
	{
        t = transform;
        panels[PAUSE_PANEL] = FindPanel("PausePanel");
        panels[INGAME_UI_PANEL] = FindPanel("InGameUi");

        gameInfo = GameInfo.GetInstance();
	}

    /// <summary>
    /// Panels are keyed by their concrete type, so registering a second panel of the same type
    /// replaces the first.
    /// </summary>
    BasePanel FindPanel(string name)
    {
        BasePanel p = t.FindChild(name).GetComponent<BasePanel>();
        panelTypes[p.GetType()] = p;
        return p;
    }

    /// <summary>
    /// T must be exactly the registered type. A base type or an unregistered one throws
    /// KeyNotFoundException from the dictionary.
    /// </summary>
    public static T GetPanel<T>() where T : BasePanel
    {
        return (T) Instance.panelTypes[typeof(T)];
    }

    public void SetEndDataSync(bool _value)
    {
        endDataSync = _value;
    }
    
    /// <summary>
    /// Order matters: the weekly best is carried over and the first game-count mission is
    /// incremented before the game record is added and the result flow starts.
    /// </summary>
    public void SetGameOver()
    {
		if(BootStrapBehaviour.isOffLineMode)
		{
		}
		else
		{
	        	GameResultPanel.oldLevel = UserAccount.Level;

		}
				
		// 주간 최고점수 갱신
		UserAccount.NextWeekBestScore = UserAccount.WeekBestScore;

		List<GameCountMission> missionList = MissionManager.Instance.Get<GameCountMission>(true);

		if (missionList.Count > 0)
		{
			missionList[0].Increment();
		}
       
		UserAccount.AddGameRecord(GameInfo.GetInstance());
		
		if(BootStrapBehaviour.isOffLineMode)
        {
			ShowGameEndProc();
		}
		else
		{
		
			// Online, the acquired-items list is reset to a single entry holding this game's gold
			// result.
			UserAccount.acquireItemList.Clear();
			UserAccount.acquireItemList.Add(new ItemShortData((int) ITEM_ID.GAME_MONEY, GameInfo.GetInstance().GoldResult));
		
			GameDataUpdate_Ok();
		}
		
		// Used items are counted after the result flow has been started, so the scene-load request
		// has already been made by this point.
		foreach (ITEM_ID id in UserAccount.usedItemList.Keys)
		{
			GameInfo.GetInstance().IncrementItemCnt(id);
		}
	}

    void GameDataUpdate_Ok()
    {
        int chkPoint = (int)gameInfo.GetMissionCounter().Get(MissionCountType.CheckPoint);
        int jumpCnt = (int)gameInfo.GetMissionCounter().Get(MissionCountType.Jump);
        int doubleJumpCnt = (int)gameInfo.GetMissionCounter().Get(MissionCountType.Jump2);
        int trample = (int)gameInfo.GetMissionCounter().Get(MissionCountType.Trample);
        int timeBox = (int)gameInfo.GetMissionCounter().Get(MissionCountType.BonusTimeBox);
        

        // Free play skips the server and goes straight to the result scene.
        if (UserAccount.IsFreePlay())
        {
			Scene_Method.LoadScene(Scene.MainGame_Result);			
			GameSoundBehaviour.Instance.StopLoop();
        }
        else
        {
            WPGameDataUpdate.Request
            (
                GameInfo.GetInstance().ScoreResult,
                GameInfo.GetInstance().ExpResult,
				chkPoint,
				jumpCnt,
				doubleJumpCnt, 
				trample,
				timeBox,
                Recv_GameDataUpdate,
                null
			);
        }
		if(gameOverObj != null)
			gameOverObj.SetActive(true);
    }
	
	public GameObject gameOverObj;

    void GameDataUpdate_Close()
    {
        Scene_Method.LoadScene(Scene.LoadingLobby);
    }

    int preRanking;
    int postRanking;
    private void Recv_GameDataUpdate(DaldaRo.AsyncHttpCommand<ReqGameDataUpdate, ResGameDataUpdate> cmd)
    {
        if (!WPGameDataUpdate.PreCheck(cmd, Recv_GameDataUpdate))
        {
            // 실패 했으므로 재시도를 물어보기
            ConfirmPopup.ShowMessage(UserAccount.errMsg, GameDataUpdate_Ok, GameDataUpdate_Close);
            return;
        }
        UserAccount.LoadDataWithCMD(cmd);
        
        AccountLevelUpPopup.levelReward = cmd.res.levelRewardList;

        Debug.LogWarning("#################Recv GameDataUpdate#################");

		GameResultPanel.preRanking = cmd.res.preRanking;
		GameResultPanel.postRanking = cmd.res.postRanking;
		
        gameInfo.SetBonusRatio();
        
		// This checks this class's own static isOffLineMode, not BootStrapBehaviour.isOffLineMode.
		if(isOffLineMode)
	        Application.LoadLevel("Map_Run");
		else
			Scene_Method.LoadScene(Scene.MainGame_Result);	
		
		
        GameSoundBehaviour.Instance.StopLoop();
    }
	
	public void SetPauseEnabled()
	{
		// Despite the name, this passes false and so turns pausing off.
		GetPanel<InGameUiController>().SetPauseEnabled(false);
	}

    void ShowGameEndProc()
    {
        GetPanel<InGameUiController>().SetPauseEnabled(false);

        Debug.LogWarning("#################Play BGM#################");
        GameSoundBehaviour.Instance.PlayBGM(GameDefine.GameSound.music_ui);

        Debug.LogWarning("#################Show Game Result#################");

        gameOverObj.SetActive(true);
        gameInfo.SetBonusRatio();
        
		if(isOffLineMode)
	        Application.LoadLevel("Map_Run");
		else
			Scene_Method.LoadScene(Scene.MainGame_Result);	
        
        GameSoundBehaviour.Instance.StopLoop();
    }

    public void ShowGameResult()
    {
    }

    public void ShowPausePanel()
    {
        GameSoundBehaviour.Instance.PauseSound();
        GameInfo.GetInstance().Game_Pause = true;
        GetPanel<PausePanelBehaviour>().ShowPanel();
    }

    public void HidePausePanel()
    {
		GetPanel<InGameUiController>().SetPauseEnabled(true);
        GetPanel<PausePanelBehaviour>().HidePanel();
    }
	
	public void Pause(bool pause) {
		// Only a pause event outside game over opens the panel. Resuming does nothing here, so the
		// panel stays until HidePausePanel.
		if (!pause || GameInfo.GetInstance().GameState == GameInfo.GS_State.GS_GAMEOVER)
			return;
		
		ShowPausePanel();
	}
	
	void OnApplicationPause (bool pause) {
		Pause(pause);
	}
	
}
