/*
 * Coordinates up to four computer-controlled runners and a boss around the player during a race.
 * Init gathers the runners from child objects, drops the one matching the player's character and
 * fills the shared rank list, and Update re-sorts that list every frame so Ranking values stay
 * current. The race and event methods read those rankings and each runner's runningAI and
 * AI_State, then queue ScenarioAI steps on runners that are free. ChaseModeData, loaded per map in
 * RaceAction, sets how many runners act and how. ReStart, or Init which calls it, must run before
 * Game_ReStart, since Game_ReStart reuses the start positions ReStart fills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RaceManager : MonoBehaviour
{
	protected GameInfo		gameInfo;

	private Transform		t;
	/// <summary>
	/// Indexed by character code. Init fills missing slots from child components and leaves the
	/// player's own character slot null, so every loop here skips null entries.
	/// </summary>
	public AI_Runner[]		ai_Runner = new AI_Runner[4];
	public bool				Other = false;
	public AI_BOSS			ai_boss;
	/// <summary>
	/// Slot index drawn at random in Init.
	/// </summary>
	private int				exception;

	public ChaseModeData	ChaseModeData;

	/// <summary>
	/// Filled by ReStart. Game_ReStart reuses these positions with x shifted by 600.
	/// </summary>
	private Vector3[]		startPostion = new Vector3[4];
	private Vector3			TempVector3;

	/// <summary>
	/// X positions that FeverEnd snaps each runner back to, indexed like ai_Runner. Nothing in this
	/// class writes them.
	/// </summary>
	public float[]			tempAIPos = new float[4];
	/// <summary>
	/// Throw targets for the fever coroutines, chosen by each runner's order among the present
	/// runners.
	/// </summary>
	private float[]			MiniGamePos = new float[]{60f,120f,180f};

	public static RaceManager Instance
	{
		get
		{
			return common.util.Singleton<RaceManager>.Instance;
		}
	}
	void OnEnable() { common.util.Singleton<RaceManager>.OnEnable(this); }
	void OnDisable(){ common.util.Singleton<RaceManager>.OnDisable(this); }

	//=========================================== API
	//리스타트
	public void ReStart()
	{
		// Also ends any FeverAttackTime coroutines still running.
		StopAllCoroutines();

		// Present runners are packed into these slots in array order through i. For example, with
		// slot 1 empty, the runner in slot 2 takes position 1 and rank 2.
		startPostion[0] = new Vector3(320,150,-10);
		startPostion[1] = new Vector3(470,150,-10);
		startPostion[2] = new Vector3(550,150,-10);
		startPostion[3] = new Vector3(-130,150,-10);
		int i = 0;

		for(int n = 0; n < 4; ++n )
		{
			if(ai_Runner[n] == null) continue;

			ai_Runner[n].Ranking = i + 1;
			ai_Runner[n].t.position = startPostion[i];
			ai_Runner[n].ReStart();
			i++;
		}
	}

	//초기화
	public void Init()
	{
		gameInfo	= GameInfo.GetInstance();
		t = gameObject.transform; 

		// Slots are filled by component type, with AI_MOON in slot 2 and AI_JAMES in slot 3, so
		// each slot index lines up with the character code used just below.
		if(ai_Runner[0] == null)	ai_Runner[0] = t.GetComponentInChildren<AI_BROWN>();
		if(ai_Runner[1] == null)	ai_Runner[1] = t.GetComponentInChildren<AI_CONY>();
		if(ai_Runner[3] == null)	ai_Runner[3] = t.GetComponentInChildren<AI_JAMES>();
		if(ai_Runner[2] == null)	ai_Runner[2] = t.GetComponentInChildren<AI_MOON>();

		// Charactor_vaule is used as an array index, so it must be 0 to 3. After this block the
		// player's slot is always null, which leaves at most three runners.
		if(ai_Runner[(int)gameInfo.Charactor_vaule] != null)
		{
			ai_Runner[(int)gameInfo.Charactor_vaule].ActiveFalse();
			ai_Runner[(int)gameInfo.Charactor_vaule] = null;
		}

		//Boss
		if(ai_boss == null)	ai_boss = t.GetComponentInChildren<AI_BOSS>();
		
		//공격대신쓰는 랜덤넘버(예외1)

		int j = 0;
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			ai_Runner[i].Init();
			rank.Add(ai_Runner[i]);
			j++;
		}
		
		// The player joins rank after the runners, so SetRanking orders everyone together.
		rank.Add(gameInfo.player);
		
		int threshold = 0;
		// Draws random slots until one holds a runner, and gives up after five misses. The Length
		// check only trips if the serialized array holds fewer than four entries.
		while(true)
		{
			int num = 4;
			exception = Random.Range(0, num);
			
			if(ai_Runner.Length < num) 
			{
				Debug.Log("AI Runner is null.");
				break;
			}
			
			if(ai_Runner[exception] == null)
			{
				threshold++;
				if(threshold > 4) 
				{
					break;
				}
			}
			else
			{
				break;
			}
		}
		
		// Places the runners, which also fills startPostion.
		ReStart();
	}
	
	void Update ()
	{
		SetRanking();
	}

	/// <summary>
	/// Holds every present runner plus the player. Only Init fills it.
	/// </summary>
	List<Character>	rank = new List<Character>();
	void SetRanking() {
		// Sort uses Character's own comparison. Ranks are then assigned 1 to Count in sorted
		// order.
		rank.Sort();

		for(int i = 1; i <= rank.Count; ++i) {
			rank[i - 1].Ranking = i;
		}
	}

	//Boss AI
	public AI_Runner GetPetTargetObj(){
		
		// Returns the first running, ahead runner that is ranked directly above the player and is
		// less than 600 units in front. For example, a player at x 1000 matches a runner at 1300,
		// but not one at 1600 or 900.
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			if(ai_Runner[i].runningAI == AI_Runner.RunningAI.RAI_Runnig)
			if(ai_Runner[i].AI_State == AI_Runner.RunnerAi.STT_AHEAD)
			if(ai_Runner[i].Ranking == gameInfo.player.Ranking - 1)
			if(gameInfo.player.t.position.x + 600 > ai_Runner[i].t.position.x)
			if(gameInfo.player.t.position.x < ai_Runner[i].t.position.x)
			{
				return ai_Runner[i];
			}
		}
		return null;
	}
	
	//달리기 버프 AI
	public void RunFastAction(){

		int runTotalCount =0;
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			if(ai_Runner[i].runningAI == AI_Runner.RunningAI.RAI_ScenarioEnd)
			{
				runTotalCount++;
			}
		}
		
		// With at most three runners present, exactly three finished means all of them are idle.
		// In that case only the runner directly ahead of the player falls back. Otherwise every
		// runner still running is forced to stop and fall back.
		if(runTotalCount == 3)
		{
			for(int i = 0; i < 4; ++i)
			{
				if(ai_Runner[i] == null) continue;

				if(ai_Runner[i].Ranking == gameInfo.player.Ranking - 1)
				{
					ai_Runner[i].StopAIAciton();
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Faster);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Faster);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Faster);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Faster);
					ai_Runner[i].runningAI = AI_Runner.RunningAI.RAI_Backing;
				}
			}
		}
		else
		{
			for(int i = 0; i < 4; ++i)
			{
				if(ai_Runner[i] == null) continue;

				if(ai_Runner[i].runningAI == AI_Runner.RunningAI.RAI_Runnig)
				{
					ai_Runner[i].MustStopAIAciton();
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Faster);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Faster);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Faster);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Faster);
					ai_Runner[i].runningAI = AI_Runner.RunningAI.RAI_Backing;
				}
			}
		}
		
	}
	
	//플레이어 장애물 먹엇을때
	public void PlayerObstacleAction(){
		
		// A player ranked 4 has no runner at rank 5 to hit.
		if(gameInfo.player.Ranking == 4) return;

		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			if(ai_Runner[i].Ranking == gameInfo.player.Ranking + 1)
			{
				// A runner already in its die action is skipped rather than replayed. The break
				// stops the loop after the first runner hit.
				if(ai_Runner[i].AIState == AI_Runner.RunnerAi.STT_DIEACTION) continue;

				ai_Runner[i].OnPlayDieAction();
				break;
			}
		}
	}
	
	//놀람
	public void Hit_RunAway()
	{

		if(ChaseModeData == null)
		{
			return;
		}

		int threshold = 0;
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			if(ai_Runner[i].AIState == AI_Runner.RunnerAi.STT_DIEACTION) continue;

			// Up to ChaseModeData.Surprised ahead runners get a speed-up, taken in array order.
			// For example, Surprised 2 with three runners ahead leaves the last one untouched.
			if(ChaseModeData.Surprised > threshold)
			{
				if(ai_Runner[i].AI_State == AI_Runner.RunnerAi.STT_AHEAD)
				{
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run_Faster);
					threshold++;
				}
			}
		}
	}
	
	//플레이어 사망
	public void PlayerDieAction()
	{
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			ai_Runner[i].MustStopAIAciton();
			ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run_Faster);
		}
	}
	
	//상태체크
	public int PlayerStateAction()
	{
		// Returns 2 if any running runner has a negative delayAIAction, otherwise 1 if any backing
		// runner does, otherwise 0. Running runners are checked first, so they take priority.
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			if(ai_Runner[i].runningAI == AI_Runner.RunningAI.RAI_Runnig)
			if(ai_Runner[i].delayAIAction < 0)
			{
				return 2;
			}
		}
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			if(ai_Runner[i].runningAI == AI_Runner.RunningAI.RAI_Backing)
			if(ai_Runner[i].delayAIAction < 0)
			{
				return 1;
			}
		}
	
		return 0;
	}

	public bool IsRaceMap(int mapIndex)
	{
		return ChaseModeManager.GetInstance().Get(mapIndex) != null;
	}

	public void RaceAction(int mapIndex)
	{
		if(gameInfo == null)
		{
			return;
		}

		// ChaseModeData is replaced before the state checks, so it tracks the map even when the
		// method returns early. Hit_RunAway reads it later.
		ChaseModeData = ChaseModeManager.GetInstance().Get(mapIndex);

		if(gameInfo.GameState == GameInfo.GS_State.GS_StartDashBoost)
		{
			return;
		}
		
		if(gameInfo.GameState == GameInfo.GS_State.GS_StartDashItem)
		{
			return;
		}

		if(gameInfo.GameState == GameInfo.GS_State.GS_RunFast)
		{
			return;
		}
		
		if(ChaseModeData == null)
		{
			return;
		}

		int frontCount = 0;
		int BackCount = 0;
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;
			

			// Only runners that have finished their scenario and are not dying get a new one.
			if(ai_Runner[i].runningAI != AI_Runner.RunningAI.RAI_ScenarioEnd) continue;
			if(ai_Runner[i].AI_State == AI_Runner.RunnerAi.STT_DIEACTION) continue;

			ai_Runner[i].Other = ChaseModeData.Other;

			if(ai_Runner[i].AI_State == AI_Runner.RunnerAi.STT_AHEAD)
			{
				// At most FontRunnerCnt ahead runners are scripted per call.
				if(ChaseModeData.FontRunnerCnt <= frontCount) continue;
				frontCount++;

				ai_Runner[i].delayAIAction = Random.Range(ChaseModeData.FrontRegenMin,ChaseModeData.FrontRegenMax);
				ai_Runner[i].ScenarioList_Clear();
				
				int actionGrade = 0;
				// ran is 0 to 99, and grades split at the FrontAIAction thresholds. For example,
				// with 25/50/75/100, ran 30 gives grade 2, while ran 0 or any value above
				// FrontAIAction4 stays at grade 0.
				int ran = Random.Range(0,100);
				if(0 < ran && ran <= ChaseModeData.FrontAIAction1) actionGrade = 1;
				else if(ChaseModeData.FrontAIAction1 < ran && ran <= ChaseModeData.FrontAIAction2) actionGrade = 2;
				else if(ChaseModeData.FrontAIAction2 < ran && ran <= ChaseModeData.FrontAIAction3) actionGrade = 3;
				else if(ChaseModeData.FrontAIAction3 < ran && ran <= ChaseModeData.FrontAIAction4) actionGrade = 4;
				
				switch(actionGrade)
				{
				case 0: //best
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow_DontKnow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow_DontKnow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow);
					break;
				case 1: //good
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow_DontKnow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow_DontKnow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back);
					break;
				case 2: //soso
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow_DontKnow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow_DontKnow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow);
					break;
				case 3: //bad
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow_DontKnow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow_DontKnow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back);
					break;
				case 4: //worst
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow_DontKnow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow_DontKnow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slow);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run);
					ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run_Fast);
					break;
				}
				
				ai_Runner[i].State_vaule = BaseObject.Obj_State.OS_MOVE;
				ai_Runner[i].runningAI = AI_Runner.RunningAI.RAI_Runnig;
			}else
			{
				// The check runs before the increment, so BackRunnerCnt + 1 behind runners get
				// scripted. With BackRunnerCnt 1, counts 0 and 1 pass and the third runner is
				// skipped.
				if(ChaseModeData.BackRunnerCnt < BackCount) continue;
				BackCount++;

				ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run_Slower);
				ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run_Slower);
				ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slower);
				ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run_Slower);
				ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back_Slower);
				ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Stay_Effect);
				ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run_Fast_Effect);
				
				ai_Runner[i].State_vaule = BaseObject.Obj_State.OS_MOVE;
				ai_Runner[i].runningAI = AI_Runner.RunningAI.RAI_Backing;
			}
		}
	}

	public void Game_ReStart()
	{
		int i = 0;
		for(int n = 0; n < 4; ++n )
		{
			if(ai_Runner[n] == null) continue;

			ai_Runner[n].Ranking = i + 1;
			// Same packing as ReStart, but 600 units further along x. It relies on startPostion
			// having been filled by an earlier ReStart.
			ai_Runner[n].t.position = new Vector3(startPostion[i].x+600,startPostion[i].y,startPostion[i].z);
			ai_Runner[n].Game_ReStart();
			i++;
		}
	}
	
	//게임에서 처음 시작
	public void Game_Start()
	{
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			ai_Runner[i].Game_Start(AI_Runner.ScenarioAI.SA_Run);
		}
	}

	//Boss AI
	public AI_Runner OnTargetFever() {
		// Needs ai_boss, which Init looks up. Always returns null.
		ai_boss.FeverStart();
		return null;
	}
	
	//AI들 피버타임 공격
	public void FeverAttack()
	{
		int j = 0;
		
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			// j counts the present runners, so with at most three after Init it stays within
			// MiniGamePos. Each runner gets its own attack interval of 0.5 to 2.5 seconds.
			StartCoroutine(FeverAttackTime(ai_Runner[i],Random.Range(0.5f,2.5f),j++));
		}
	}
	
	//AI들 피버타임 에니메이션, 멈추기(애니메이션링이)
	public void FeverInit()
	{
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			ai_Runner[i].FeverInit();
		}
	}

	//패버 타임 끝
	public void FeverEnd()
	{
		for(int i = 0; i < 4; ++i)
		{
			if(ai_Runner[i] == null) continue;

			TempVector3 = ai_Runner[i].transform.position; 
			// Only x is restored from tempAIPos. y and z keep their fever-time values.
			TempVector3.x = tempAIPos[i];
			ai_Runner[i].transform.position = TempVector3;
			
			ai_Runner[i].MustStopAIAciton();
			// States not listed here get no new scenario step after the forced stop.
			switch(ai_Runner[i].AI_State)
			{
			case AI_Runner.RunnerAi.STT_NONO:
			case AI_Runner.RunnerAi.STT_AHEAD:
			case AI_Runner.RunnerAi.STT_PLAYDIE:
				ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Run);
				break;
			case AI_Runner.RunnerAi.STT_BEHIND:
			case AI_Runner.RunnerAi.STT_DIEACTION:
				ai_Runner[i].ScenarioList_Add(AI_Runner.ScenarioAI.SA_Back);
				break;
			}
		}
	}

	//AI 공격 Coroutine
	IEnumerator FeverAttackTime(AI_Runner ai_Runner, float time, int j)
	{
		while(true)
		{
			// The flag is checked before each wait, so a throw that is already waiting still fires
			// once after bonus time ends.
			if(!gameInfo.isActiveBonusTime) yield break;
			yield return new WaitForSeconds(time);
			
			ai_Runner.StopAIAciton();
			ai_Runner.ThrowBall(j,MiniGamePos[j]);
		}
	}

	public void TotalRanking()
	{
		// Rebuilt as flat pairs of character code, then rank.
		gameInfo.RankingEventList.Clear();


		// With no stored RankingList, live rankings are used and each null slot stands for the
		// player. Otherwise codes 0 to 3 are read from RankingList, which must hold all four.
		if(gameInfo.RankingList.Count == 0)
		{
			for(int i = 0; i < 4; ++i)
			{
				if(ai_Runner[i] == null)
				{
					gameInfo.RankingEventList.Add((int)gameInfo.Charactor_vaule);
					gameInfo.RankingEventList.Add(gameInfo.player.Ranking);
				}
				else
				{
					gameInfo.RankingEventList.Add((int)ai_Runner[i].Charactor);
					gameInfo.RankingEventList.Add(ai_Runner[i].Ranking);
				}
			}
		}else
		{
			for(int i = 0; i < 4; ++i)
			{
				gameInfo.RankingEventList.Add(i);
				gameInfo.RankingEventList.Add(gameInfo.RankingList[(Charactor_TYPE)i]);
			}
		}
	}

}
