/// <summary>
/// Back-button action for the main game; it pauses through the game panel controller only when that
/// controller and a game manager both exist.
/// </summary>
public class BackBtnActionMainGame : IBackBtnAction
{
	public BackBtnActionMainGame()
		{
		}
		
		public void OnPressBackButton ()
	    {
			BaseGameManager ins = BaseGameManager.Instance;

			if(ins != null && UiGamePanelController.Instance != null)
				UiGamePanelController.Instance.Pause(true);
		}
}
