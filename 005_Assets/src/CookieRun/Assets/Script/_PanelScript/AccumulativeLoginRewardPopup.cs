/*
 * Fills the login-reward popup from a mission, using its threshold and reward value in the title,
 * message and reward text.
 */
using UnityEngine;

public class AccumulativeLoginRewardPopup : PopupBehaviour
{
	public UISysFontLabel title;
	public UISysFontLabel message;
	public UISprite rewardIcon;
	public UISysFontLabel rewardMessage;
	
	public void Set(Mission m)
	{
		title.text = MessagePool.Get("Login reward title", m.GetThreshold());
		message.text = MessagePool.Get("Login reward message", m.GetThreshold());
		
		// Reward codes up to BigReward are named through the "ITEM_ID_" + code message key. Higher
		// codes use the item's name from GameData.
		string reward =
			(ITEM_ID_Method.Code(m.GetRewardType()) <= (int) ITEM_ID.BigReward)
			? MessagePool.Get("ITEM_ID_" + ITEM_ID_Method.Code(m.GetRewardType()))
			: GameData.GetItemInfo(m.GetRewardType()).Name;
		
		rewardMessage.text = MessagePool.Get("Login reward", m.GetThreshold(), reward, m.GetRewardValue());
	}
}
