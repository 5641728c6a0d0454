/*
 * Restarts a race on click. It resets the game manager, sets the game state to normal and
 * reinitialises the player and race manager. It then restores Time.timeScale to 1 and hides the
 * result screen.
 */
using UnityEngine;


public class RePlay : MonoBehaviour {
	
	private BaseGameManager gameagerbehaviour;
	private GameInfo gameInfo;
	private RaceManager raceManager;
	private Result result;
	private Read_Start read_Start;
	// Use this for initialization
	void Start () 
	{
		gameagerbehaviour = BaseGameManager.Instance;
		gameInfo = GameInfo.GetInstance();
		raceManager = RaceManager.Instance;
		result = Result.Instance;
		read_Start = Read_Start.Instance;
	}
	
	public void OnClick()
	{
		// Singletons still null from Start are fetched again before use.
		if (gameagerbehaviour == null )
		    gameagerbehaviour = BaseGameManager.Instance;
		if (raceManager == null )
		    raceManager = RaceManager.Instance;
		if (result == null )
		    result = Result.Instance;
		if (read_Start == null )
		    read_Start = Read_Start.Instance;
		
		gameagerbehaviour.ReStart();	
		gameInfo.GameState = GameInfo.GS_State.GS_NORMAL;
		gameInfo.player.Init(); 
		raceManager.Init(); 
		Time.timeScale = 1.0f;
		result.ActiveFalse();
	}
}
