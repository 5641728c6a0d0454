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
		
		if (complete && MissionManager.Instance.IsOpen(30000, true))
		{
            Mission mission = MissionManager.Instance[30000];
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
        Mission mission = MissionManager.Instance[30000];
        popup.ShowReward(mission.GetRewardType(), mission.GetRewardValue(), this.GoToLobby);		
	}
	
	private void GoToLobby()
	{
		Scene_Method.LoadScene(Scene.LoadingLobby);
	}
}
