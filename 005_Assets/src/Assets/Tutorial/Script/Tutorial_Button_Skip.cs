/*
 * Ends the tutorial from either button. Both paths freeze time and set Tutorial_Skip. Complete,
 * while the tutorial mission is open, first sends the mission's completion request and then shows
 * the reward popup, whose callback loads the lobby; every other case loads the lobby at once.
 */
using UnityEngine;

public class Tutorial_Button_Skip : MonoBehaviour {

    public RewardPopup popup;


	public void Complete()
	{
		this.End(true);
	}
	
	public void Skip()
	{
		this.End(false);
	}
	
	private void End(bool complete)
	{
		Time.timeScale = 0f;
		
		GameInfo.GetInstance().Tutorial_Skip = true;
		
		if (complete && MissionManager.Instance.IsOpen(MissionManager.INGAME_TUTORIAL, true))
		{
            Mission mission = MissionManager.Instance[MissionManager.INGAME_TUTORIAL];
            MissionCompleteRequest req = new MissionCompleteRequest(mission);
            req.Send(OnMissionComplete);
		}
		else
		{            
            this.GoToLobby();
		}
	}
	
	private void OnMissionComplete()
	{
        Mission mission = MissionManager.Instance[MissionManager.INGAME_TUTORIAL];
        popup.ShowReward(mission.GetRewardType(), mission.GetRewardValue(), this.GoToLobby);		
	}
	
	private void GoToLobby()
	{
		Scene_Method.LoadScene(Scene.LoadingLobby);
	}
}
