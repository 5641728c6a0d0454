using System.Text;
using UnityEngine;

// The account level-up popup: the new level and the rewards of the levels reached (levelReward, set from the
// game-data update).
public class AccountLevelUpPopup : PopupBehaviour
{
	public static LevelReward[] levelReward;

	public UILabel level;

	protected override void OnShowBegin()
	{
		base.OnShowBegin();
		if (level != null)
		{
			level.text = UserAccount.Level.ToString();
		}
		if (labelObj != null)
		{
			StringBuilder sb = new StringBuilder();
			if (levelReward != null)
			{
				foreach (LevelReward reward in levelReward)
				{
					sb.Append(MessagePool.Get("ITEM_ID_" + ITEM_ID_Method.Code(reward.itemId))).Append(" x").Append(reward.amount).AppendLine();
				}
			}
			labelObj.text = sb.ToString();
		}
	}
}
