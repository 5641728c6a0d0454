/*
 * Shows the bonuses for the account's current level: the score bonus from the exp effect table,
 * and coin and ruby rewards from matching account-level missions.
 */
using UnityEngine;

public class TimelinePopup : PopupBehaviour
{
	public UILabel scoreBonus;
	public UILabel coinBonus;
	public UILabel rubyBonus;
	public UILabel energyBonus;
	
	public override void Init ()
	{
		int coin = 0;
		int ruby = 0;
		
		foreach (AccountLevelMission mission in MissionManager.Instance.Get<AccountLevelMission>(false))
		{
			// If several missions match the level, the last one checked sets the value. With no
			// match, coin and ruby stay 0.
			if (mission.GetThreshold() == UserAccount.Level)
			{
				if (mission.info.IsCoinReward())
				{
					coin = mission.GetRewardValue();
				}
				
				if (mission.info.IsRubyReward())
				{
					ruby = mission.GetRewardValue();
				}
			}
		}
		
		scoreBonus.text = GameData.GetExpEffect(UserAccount.Level).effect.ToString();
		coinBonus.SetCurrency(coin, null, true);
		rubyBonus.SetCurrency(ruby, null, true);
	}
	
	void OnClickShare()
	{
		HidePanel();
	}
}
