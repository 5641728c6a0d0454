/*
 * Turns touch input into player actions. Ordinary presses go through NGUI's OnPress to touch-down
 * and touch-up actions. In fever, Update counts ended touches and throws balls.
 */
using UnityEngine;

public class InputPlayer : MonoBehaviour {
	private GameInfo gameInfo;
	private GameSoundBehaviour gameSoundBehaviour;
	void Start()
	{
		gameInfo = GameInfo.GetInstance();
		gameSoundBehaviour = GameSoundBehaviour.Instance;
		// NGUI sends presses that hit no UI widget to this object, which is how OnPress gets taps
		// on empty screen.
		UICamera.fallThrough = gameObject;        
	}
	
	void OnPress( bool press )
	{
		
		if(gameInfo.player == null )
			return;
		
		// Presses are ignored in fever; that input is handled by Update instead.
		if( gameInfo.GameState == GameInfo.GS_State.GS_FEVER )
		{
			return;
		} 
		
		
		
		if(press)
		{
			gameInfo.player.TouchDownAction();
		}
		else
		{
			gameInfo.player.TouchUpAction();
		}
	}
	
	void Update () {
		if(gameInfo.player == null)
			return;
		// Uses the player's FeverState flag, not GameInfo.GameState as OnPress does.
		if(gameInfo.player.FeverState)
		{
			if(gameInfo.Game_Pause == true)
				return;
			bool touchEnded=false ;
			foreach ( Touch tc in Input.touches )
			{
			if ( tc.phase == TouchPhase.Ended ) touchEnded = true;
			}
			
			if(touchEnded == true)
			{
				// If any touch ended this frame and more than one touch is present, two balls are
				// thrown; otherwise one.
				if(Input.touchCount>1)
				{
					TouchFeverDraw();
					TouchFeverDraw();
				}
				else
				{
					TouchFeverDraw();
				}
			}
		}
	}
	
	/// <summary>
	/// Throws only while the player is moving and bonus time is active.
	/// </summary>
	private void TouchFeverDraw()
	{
			if(gameInfo.player.State_vaule == BaseObject.Obj_State.OS_MOVE ||
			   gameInfo.player.State_vaule == BaseObject.Obj_State.OS_MOVEEND)
			{
				if(gameInfo.isActiveBonusTime)
				{
					// Limits the throw sound: after playing, the delay is set to 0.2 and no sound
					// plays until it is back at zero or below. The throw itself is not limited.
					if(gameInfo.Mini_Draw_Sound_Delay <= 0f)
					{
						// Random.Range with ints excludes the upper bound, so it returns 0 or 1
						// and picks each sound about half the time.
						if(Random.Range(0, 2)%2 == 0)
						{
							gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_mini_throw1);
						}
						else
						{
							gameSoundBehaviour.PlaySound(GameDefine.GameSound.game_mini_throw2);
						}
						gameInfo.Mini_Draw_Sound_Delay = 0.2f;
					}
					gameInfo.player.ThrowBall();
				}
			}
	}
	

}
