/*
 * Grid cell for one mailbox message. SetCell picks the picture by message kind and takes the text
 * from MessagePool by message type, falling back to wording chosen by reward item. It shows the
 * reward in one of two groups: group 1, with a currency-formatted amount, for rubies and coins,
 * and group 2, with a plus sign, for the rest. The cell's button carries the MessageInfo and is
 * shown only until the message is received.
 */
using UnityEngine;

public class MessageBoxCell : UIGridCell {

    public UITexture pic;
    public Texture defaultPic;
	public Texture adminPic;
    public UISysFontLabel message;
    public common.util.MethodCall buttonMethod;
    public GameObjectSwitch button;

    public GameObject reward_group_1;
    public UISprite reward_image_1;
    public UILabel reward_label_1;

    public GameObject reward_group_2;
    public UISprite reward_image_2;
    public UILabel reward_label_2;

    public override void SetCell(object val, string color)
    {
        MessageInfo info = val as MessageInfo;
        Message msg = info.message;
		
		// Heart and social messages show the default picture until the sender's photo downloads;
		// all other messages use adminPic.
		if(LineMessageTypeMethod.IsHeart(msg.messageType) || LineMessageTypeMethod.IsSocial(msg.messageType))
		{
			pic.mainTexture = defaultPic;
			PatchManager.GetInstance().patcher.AddLoadTexture(new Patcher.LoadTextureInfo(msg.imageUrl, string.Empty, pic, defaultPic));
		}
		else
		{
			pic.mainTexture = adminPic;
		}
		
        string str = MessagePool.Get(msg.messageType.ToString());

        // A lookup that returns the key itself counts as no text for this type, so the
        // reward-based wording below is used.
        if (str != msg.messageType.ToString())
        {
            message.text = str;
        }
        else if (msg.rewardItem.itemId == ITEM_ID.ENERGY)
        {
            Debug.LogWarning(msg.name);
            message.text = MessagePool.Get("Get energy", msg.name);
        }
        else if (msg.rewardItem.itemId == ITEM_ID.FREE_RUBY)
        {
            message.text = MessagePool.Get("Get ruby_1", msg.name);
        }
        else if (msg.rewardItem.itemId == ITEM_ID.GAME_MONEY)
        {
            message.text = MessagePool.Get("Get coin_1", msg.name);
        }
        else if (msg.rewardItem.itemId.IsBooster())
        {
            message.text = MessagePool.Get("Get item_1", msg.name);
        }
        else
        {
            message.text = MessagePool.Get("Get reward_1", msg.name);
        }

        // The checks run in order, so ENERGY, FREE_RUBY and GAME_MONEY are matched before the pet,
        // character and booster tests. Anything unmatched hides both reward groups.
        if (msg.rewardItem.itemId == ITEM_ID.ENERGY)
        {
            SetRewardGroup2("reward_cup", msg.rewardItem.amount, true);
        }
        else if (msg.rewardItem.itemId == ITEM_ID.FREE_RUBY)
        {
            SetRewardGroup1("reward_ruby", msg.rewardItem.amount);
        }
        else if (msg.rewardItem.itemId == ITEM_ID.GAME_MONEY)
        {
            SetRewardGroup1("reward_coin_big", msg.rewardItem.amount);
        }
        else if (msg.rewardItem.itemId.IsPet() || msg.rewardItem.itemId.IsChar())
        {
            SetRewardGroup2("reward_" + msg.rewardItem.itemId.Code(), msg.rewardItem.amount, false);
        }
        else if (msg.rewardItem.itemId.IsBooster())
        {
            SetRewardGroup2("item_" + msg.rewardItem.itemId.Code(), msg.rewardItem.amount, false);
        }
		else if (msg.rewardItem.itemId == ITEM_ID.SLOT_RUBY_20)
        {
            SetRewardGroup2("egg_rare", msg.rewardItem.amount, true);
        }
        else
        {
            reward_group_1.SetActive(false);
            reward_group_2.SetActive(false);
        }

        buttonMethod.methodParam = info;
        // The claim button shows only while the message is unclaimed.
        button.Set(!info.received);
    }

    /// <summary>
    /// Only one reward group is active at a time, and group 1 formats the amount as currency.
    /// </summary>
    void SetRewardGroup1(string image_name, int count)
    {
        reward_group_1.SetActive(true);
        reward_group_2.SetActive(false);

        reward_image_1.spriteName = image_name;
        reward_image_1.MakePixelPerfect();
        reward_label_1.text = common.util.StringUtil.ToCurrencyFormat(count);
    }

    void SetRewardGroup2(string image_name, int count, bool resize)
    {
        reward_group_2.SetActive(true);
        reward_group_1.SetActive(false);

        reward_image_2.spriteName = image_name;
        if (resize)
        {
            reward_image_2.MakePixelPerfect();
        }
        else
        {
            // Without resize, the image gets a fixed 49 by 45 scale instead of the sprite's own
            // pixel size.
            reward_image_2.transform.localScale = new Vector3(49, 45, 1);
        }

        reward_label_2.text = "+" + count;
    }
}
