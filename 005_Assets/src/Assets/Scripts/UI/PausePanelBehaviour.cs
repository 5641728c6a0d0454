/*
 * Pause popup. Showing it sets Time.timeScale to 0. Continue hides the popup, places a countdown
 * near the player and starts a three-second resume. The resume is timed with wall-clock ticks
 * because scaled time is frozen. LateUpdate shows count_3, count_2 and count_1, then closes the
 * panel, re-enables pause, restores the time scale, clears Game_Pause and restarts any active
 * laser or spin-dash loop.
 */
using UnityEngine;

public class PausePanelBehaviour : BasePanel
{	
	public GameObject popupBg;
	public GameObject popupObject;
	public Transform countdownObject;
	public UISprite numberSprite;
	
	private bool continued = false;
	private int countdown = 0;
	private long beginTime;
	
	public override void Init() {}

	protected override void OnShowBegin() {
		popupObject.SetActive(true);
		popupBg.SetActive(true);
		countdownObject.gameObject.SetActive(false);
		countdown = 0;
		continued = false;
		Time.timeScale = 0.0f;
	}
	
	protected override void OnShowEnd() {}
	
	protected override void OnHideBegin() {}
	
	protected override void OnHideEnd() {}
	
	/// <summary>
	/// Closes the panel and ends the game through the panel controller.
	/// </summary>
	private void OnClick_Exit()
	{
		UiGamePanelController.Instance.HidePausePanel();
		UiGamePanelController.Instance.SetGameOver();
	}
	
	private void OnClick_Continue()
	{
		Vector3 playerPos = Player.Instance.transform.localPosition;
				
		popupObject.SetActive(false);
		
		if(GameInfo.GetInstance().player.Giant) {
			// A giant player puts the countdown further right and less far down than a
			// normal-sized player does.
			countdownObject.localPosition = new Vector3( -playerPos.x + 160.0f,
						playerPos.y - 100.0f,
						0 );
		} else {
			countdownObject.localPosition = new Vector3( -playerPos.x + 100.0f,
						playerPos.y - 180.0f,
						0 );
		}
				
		countdownObject.gameObject.SetActive(true);				
		popupBg.SetActive(false);
		continued = true;
		// -1 differs from the first diff.Seconds of 0, so the first LateUpdate shows count_3.
		countdown = -1;
		beginTime = System.DateTime.Now.Ticks;
	}
	
	private void LateUpdate()
	{
		if(!continued)
			return;

		long curTime = System.DateTime.Now.Ticks;
		System.TimeSpan diff = new System.TimeSpan(curTime-beginTime);
		
		if(Time.timeScale == 0.0f) {
			// diff.Seconds is the seconds part of the span, which works here because the countdown
			// ends at 3.
			if(diff.Seconds >= 3 ) {	

				UiGamePanelController.Instance.HidePausePanel ();
				InGameUiController.Instance.pauseButton.SetEnabled(true);  
				Time.timeScale = 1.0f;
				GameInfo.GetInstance().Game_Pause = false;
				
				if(GameInfo.GetInstance ().player.laserCheack == true)
					GameSoundBehaviour.Instance.PlayLoop(GameDefine.GameSound.game_laser);
                if (GameInfo.GetInstance().player.Brown_DashCheck == true)
					GameSoundBehaviour.Instance.PlayLoop(GameDefine.GameSound.game_spindash);
            }
            else {
				if(countdown != diff.Seconds) {
					countdown = diff.Seconds;
					numberSprite.spriteName = "count_"+(3-countdown);
				}
			}
		}
	}
}
