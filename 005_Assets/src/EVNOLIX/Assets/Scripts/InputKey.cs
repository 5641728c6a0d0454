/*
 * Debug keyboard shortcuts for play-testing: each frame, individual keys trigger fever,
 * invulnerability, evasion, items, extra time and stamina refills on the shared GameInfo player.
 * In release builds the component removes itself in Start, so none of these keys work there.
 */
using UnityEngine;

public class InputKey : MonoBehaviour {
	
	private GameInfo gameInfo;
	private BaseGameManager gameManagerbehaviour;
	
	void Start()
	{
		// 빌드시 삭제를 위한 코드...
		if(Build.isReleaseBuild)
		{
			// Destroying the component, not the GameObject, stops Update from ever running, so
			// gameInfo staying null in release builds is never dereferenced.
			Destroy(this);
		}
		else
		{
			gameInfo = GameInfo.GetInstance();
			gameManagerbehaviour = BaseGameManager.Instance;
		}
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.F) ){
			// The manager instance may not exist yet when Start runs, so it is fetched again
			// lazily before first use.
			if(gameManagerbehaviour == null)
			{
				gameManagerbehaviour = BaseGameManager.Instance;
			}
			gameManagerbehaviour.FeverInit();
		}
		if(Input.GetKeyUp(KeyCode.S) ){
			gameInfo.player.Unbeatable();			
		}
		if(Input.GetKeyUp(KeyCode.D) ){
			gameInfo.player.Evasion();
		}

		
		// During fever, Space throws a ball instead of starting a touch action.
		if(Input.GetKeyUp(KeyCode.Space))
		{
			if(gameInfo.GameState == GameInfo.GS_State.GS_FEVER)
			{
				gameInfo.player.ThrowBall();
			}
			else
			{
				gameInfo.player.TouchDownAction();
			}
		}
		// This check runs in the same frame as the one above, so one Space release gives the down
		// action (or throw) and then the up action.
		if(Input.GetKeyUp(KeyCode.Space))
		{
			gameInfo.player.TouchUpAction();
		}
		
		if(Input.GetKeyUp(KeyCode.Q) ){
			gameInfo.player.OnItemRunFast();
		}
		if(Input.GetKeyUp(KeyCode.W) ){
			gameInfo.player.OnMagnet(GameInfo.MagnetTime);
		}
		if(Input.GetKeyUp(KeyCode.E) ){
			gameInfo.player.OnGiant();
		}
		if(Input.GetKeyUp(KeyCode.R) ){
			// Adds time and broadcasts the same amount, which ItemAction receives while enabled
			// and turns into stamina.
			GameInfo.AddTime(10f);
		    Messenger<float>.Broadcast("OnTimeBonus", 10f);
		}
		if(Input.GetKeyUp(KeyCode.T) ){
			gameInfo.player.OnDashItem();
		}
		if(Input.GetKeyUp(KeyCode.Y) ){
			gameInfo.player.OnBrownDash();
		}
		if(Input.GetKeyDown(KeyCode.Tab) )
		{
			gameInfo.Stamina = 10;
		}
		
		if(Input.GetKeyDown(KeyCode.A))
		{
			gameInfo.player.OnChangeCoin();
		}
	}
}
