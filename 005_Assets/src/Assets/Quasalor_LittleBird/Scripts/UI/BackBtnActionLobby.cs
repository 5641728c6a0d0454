/// <summary>
/// Back-button action for the lobby. It closes the topmost popup if there is one. Otherwise, while
/// the ready panel is shown, it goes to the ranking panel only when the start button's collider is
/// enabled, and anywhere else it opens the quit popup.
/// </summary>
public class BackBtnActionLobby : IBackBtnAction
{
	public BackBtnActionLobby()
	{
	}
	
	public void OnPressBackButton ()
	{
		PopupBehaviour popup = PopupBehaviour.Peek();
		if(popup != null)
		{
			if(popup.popup != null)
			{
				popup.popup.Close ();
			}
			popup.HidePanel();
		}
		else
		{
			ReadyPanel panel = UiPanelManager.GetPanel<ReadyPanel>();
			if(panel.gameObject.activeSelf == true)
			{
				UnityEngine.BoxCollider collider = panel.gameStartButton.GetComponent<UnityEngine.BoxCollider>();
				
				if(collider != null && collider.enabled == true)
				{
					UiPanelManager.Instance.ChangePanel(UiDefine.PANEL.Ranking);
				}
			}
			else
			{
				QuitPopup.Open();
			}
		}
	}
}
