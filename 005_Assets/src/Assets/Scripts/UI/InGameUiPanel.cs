/*
 * In-game panel with five bonus-letter switches, a center text animation, star and coin labels and
 * a pause button. Init hides the center text and zeroes both scores; RestartProc repeats that and
 * resets the camera.
 */
using UnityEngine;

public class InGameUiPanel : BasePanel {
	/// <summary>
	/// Values index the bonus array, so it needs at least five entries in B, O, N, U, S order.
	/// </summary>
	public enum BonusItem {
		B,
		O,
		N,
		U,
		S,
	}
	public GameObjectSwitch[] bonus = null;
	
	public UIAnim centerTextAnim = null;
	public UISprite centerText = null;
	
	public BonusTimeClock clock = null;
	
	public UILabel starScore = null;
	public UILabel coinScore = null;

	public BoosterSlot itemSlot = null;

	public UIButton pauseButton = null;
	
	public override void Init() {
		centerTextAnim.SetVisible(false);
		starScore.text = "0";
		coinScore.text = "0";
	}

	protected override void OnShowBegin () { }
	protected override void OnShowEnd () { }
	protected override void OnHideBegin () { }
	protected override void OnHideEnd () { }

	public void SetVisible( BonusItem item, bool visible ) {
		bonus[ (int)item ].Set( visible );
	}

	/// <summary>
	/// Disables the pause button before opening the pause panel.
	/// </summary>
	void OnClickPause()
	{
		GameInfo gameInfo = GameInfo.GetInstance ();

		pauseButton.SetEnabled(false);		
		UiGamePanelController.Instance.ShowPausePanel();		
	}

	public void SetPauseEnabled( bool enable )
	{
		pauseButton.SetEnabled(enable);		
	}

	public void RestartProc() {
		Init ();
		GameCameraBehaviour.Instance.init ();
	}
}
