/*
 * Shows rank badges over each racer for five seconds. ShowRanking starts the timer and sets
 * rankVisible. While it is set, Update places the badge matching each AI runner's and the player's
 * Ranking 200 units above them, or 360 for the player when Giant. OnTimerEnd hides all five badges
 * and clears the flag; Start calls it so they begin hidden.
 */
using System;
using UnityEngine;
using common.util;

public class RankingEffect : MonoBehaviour {
	public enum RANK_EFFECT{
		Ranking_1,
        Ranking_2,   
        Ranking_3,    
        Ranking_4,     
		Ranking_E,   
	};
	
	private static readonly RANK_EFFECT[] RANK_TYPES = Enum.GetValues(typeof(RANK_EFFECT)) as RANK_EFFECT[];

	public GameObject[] rankingObj = new GameObject[RANK_TYPES.Length];
	public common.util.TimerControl timer;
	private RaceManager raceManager;
	private Vector3 tempPos ;
	bool rankVisible = false ;

	void OnEnable()
	{
		Singleton<RankingEffect>.OnEnable(this);
	}
	void OnDisable()
	{
		Singleton<RankingEffect>.OnDisable(this);
	}
	public static RankingEffect Instance {
		get {
			return Singleton<RankingEffect>.Instance;
		}
	}
	
	void Start () {
		rankingObj[0] = gameObject.transform.FindChild("Rank1").gameObject;
		rankingObj[1] = gameObject.transform.FindChild("Rank2").gameObject;
		rankingObj[2] = gameObject.transform.FindChild("Rank3").gameObject;
		rankingObj[3] = gameObject.transform.FindChild("Rank4").gameObject;
		// E1 fills the Ranking_E slot, which is reached only when a Ranking is 5.
		rankingObj[4] = gameObject.transform.FindChild("E1").gameObject;
		OnTimerEnd();
		
		raceManager = RaceManager.Instance;
	}

	public void ShowRanking()
	{
		rankVisible = true;
		timer.StartTimer(5f);
	}
	
	void UpdateRanking () 
	{
		foreach( AI_Runner ai in raceManager.ai_Runner )
		{
			if( ai != null )
				ShowRanking((RANK_EFFECT)(ai.Ranking-1), ai );
		}
		
		ShowRanking((RANK_EFFECT)( GameInfo.GetInstance().player.Ranking-1), GameInfo.GetInstance().player, true) ;
	}
	
	void Update () 
	{
		if(rankVisible)
		{
			UpdateRanking();
		}
	}
	
	#region TimerCallback

	void OnTimerEnd()
	{
		foreach( RANK_EFFECT type in RANK_TYPES ) {
			rankingObj[(int)type].SetActive(false);
		}
		rankVisible = false;
	}

	#endregion

	private void ShowRanking(RANK_EFFECT type, BaseObject Obj, bool isPlayer = false){
		tempPos = Obj.t.position;
		if(isPlayer && GameInfo.GetInstance().player.Giant)      	tempPos.y += 360f;
		else 		
		tempPos.y += 200f;
		
		rankingObj[(int)type].transform.position = tempPos;
		rankingObj[(int)type].SetActive(true);
	}
	
}
