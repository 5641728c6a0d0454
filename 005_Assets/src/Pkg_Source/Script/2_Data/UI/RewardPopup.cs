/*
 * Picks a popup by reward item. Rubies, coins, pets, boosters and coin summon tickets each have
 * their own popup, and any other item falls back to a generic message with the item's name. The
 * callback goes to whichever popup is shown, and the currency panel is refreshed afterwards if it
 * exists.
 */
using System;
using UnityEngine;

public class RewardPopup : MonoBehaviour
{
    public PopupBehaviour rubyRewardPopup;
    public PopupBehaviour coinRewardPopup;
    public GachaPetPopup gachaPetPopup;
    public PopupBehaviour boosterPopup;
    public PopupBehaviour coinSummonPopup;

    public void ShowReward(ITEM_ID itemId, int value)
    {
        // Same as the three-argument overload with no callback.
        ShowReward(itemId, value, null);
    }

    public void ShowReward(ITEM_ID itemId, int value, Action callback)
    {
        // Checks run in order, so an item matching several checks takes the first branch.
        if (ITEM_ID_Method.IsRuby(itemId))
        {
            rubyRewardPopup.ShowMessage(MessagePool.Get("Get ruby", value), callback);
        }
        else if (itemId == ITEM_ID.GAME_MONEY)
        {
            coinRewardPopup.ShowMessage(MessagePool.Get("Get coin", value), callback);
        }
        else if (ITEM_ID_Method.IsPet(itemId))
        {
            // For pets the value only acts as a flag: any nonzero value passes true.
            gachaPetPopup.Set(UserAccount.GetUserPetData(itemId), value != 0);
            // The pet popup takes its callback through onClose rather than through ShowMessage.
            gachaPetPopup.onClose = callback;
            gachaPetPopup.InsertIntoHead();
        }
        else if (ITEM_ID_Method.IsBooster(itemId))
        {
            boosterPopup.sprite.spriteName = "item_" + ITEM_ID_Method.Code(itemId);
            boosterPopup.ShowMessage(MessagePool.Get("Get item", GameData.GetInGameItemInfo(itemId).Name), callback);
        }
        // 동전소환권
        else if (itemId == ITEM_ID.GAME_MONEY_SLOT_TICKET)
        {
            coinSummonPopup.ShowMessage(MessagePool.GetRecursive("Get item", "1131"), callback);
        }
        else
        {
            MessagePopup.ShowMessage(callback, itemId.ToString());
        } 

        // 재화 정보가 갱신되도록 Refresh 호출.
        if (UiPanelManager.GetPanel<CurrencyPanel>() != null)
        {
            UiPanelManager.GetPanel<CurrencyPanel>().Refresh();
        }
    }

    public void HideReward()
    {
        // Hides the ruby, coin, pet and booster popups; coinSummonPopup is not touched here.
        rubyRewardPopup.HidePanel();
        coinRewardPopup.HidePanel();
        gachaPetPopup.HidePanel();
        boosterPopup.HidePanel();
    }
}
