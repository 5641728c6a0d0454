/*
 * Popup that turns accumulated active points into gift draws. Refresh splits
 * UserAccount.ActivePoint into whole gifts available and the remainder toward the next one.
 * OnClickGet spends a gift in one of two ways: in offline mode it rolls a random slot result
 * locally; otherwise it asks the server for a gacha run, whose reply updates items, shows the
 * reward and refreshes the gauge and toolbar. Showing the popup also loads a banner texture chosen
 * by the current language.
 */
using UnityEngine;

public class GiftBoxPopup : PopupBehaviour {

	public UISlider gauge;
	public UILabel gaugeLabel;
    public UILabel tag;
    public UIButton button;

    public UILabel Label_TodayActive;
	public RewardPopup rewardPopup;
    public ToolBar toolbar;

    public UITexture imgLocalization;

    //글로벌 버전 이미지 분기 
    protected override void OnShowBegin()
    {
        base.OnShowBegin();

        button.defaultColor = Color.white;
        Refresh();

        Label_TodayActive.text = "(" + UserAccount.todayActivePoint.Value + "/500)";

        // The path is Localization/txt_giftbox_ plus a language suffix. With no bootstrap instance
        // or an unlisted language the eng suffix is used, and a missing resource leaves the
        // texture null.
        System.Text.StringBuilder texturePath = new System.Text.StringBuilder();
        texturePath.Append("Localization/txt_giftbox_");

        if (BootStrapBehaviour.Instance == null)
        {
            texturePath.Append("eng");
        }
        else
        {
            switch (BootStrapBehaviour.Instance.lang)
            {
                case SystemLanguage.Japanese: texturePath.Append("jp"); break;
                case SystemLanguage.Thai: texturePath.Append("thai"); break;
                case SystemLanguage.Chinese: texturePath.Append("thailland"); break;       

                default: texturePath.Append("eng"); break;
            }
        }

        imgLocalization.mainTexture = Resources.Load(texturePath.ToString()) as Texture;
        // Switching the widget off and on runs its disable and enable handling again right after
        // the texture swap.
        imgLocalization.enabled = false;
        imgLocalization.enabled = true;
    }

	public void Refresh()
    {
		// Whole gifts available: with 250 points and a GIFT_POINT of 100, the tag shows 2 and the
		// label shows 50/100.
		int t = UserAccount.ActivePoint / GameData.GIFT_POINT;
        tag.currency = t;

		gauge.sliderValue = UserAccount.ActivePoint % GameData.GIFT_POINT / 100.0f;
		gaugeLabel.text = string.Format("[53f028]{0}[ffffff]/{1}", UserAccount.ActivePoint % GameData.GIFT_POINT, GameData.GIFT_POINT);
	}

    void OnClickGet()
    {
        int t = UserAccount.ActivePoint / GameData.GIFT_POINT;

        if (t > 0)
        {
            if (BootStrapBehaviour.isOffLineMode)
            {
                SlotMachineResultType[] array = (SlotMachineResultType[])System.Enum.GetValues(typeof(SlotMachineResultType));
                int index = Random.Range(0, array.Length - 1);

                rewardPopup.ShowReward(SlotMachineResultTypeMethod.ToItemId(array[index]), SlotMachineResultTypeMethod.GetCount(array[index]));

                Refresh();
            }
            else
            {
                WPGachaRun.Request(SlotMachineType.SLOT_CHASER_SOCIAL_ITEM, Res_GachaRun);
            }
        }
        else
        {
            MessagePopup.ShowMessage(MessagePool.Get("FP_100"));
        }
    }

    void Res_GachaRun(DaldaRo.AsyncHttpCommand<ReqGachaRun, ResGachaRun> cmd)
    {
        // When PreCheck rejects the reply nothing below runs, so items, reward popup and gauge
        // stay as they were.
        if (WPGachaRun.PreCheck(cmd, Res_GachaRun) == false)
        {
            return;
        }

        // Items are applied before the refreshes below, so the gauge and toolbar read the updated
        // account.
        UserAccount.SetItems(cmd.res.itemList);

		rewardPopup.ShowReward(SlotMachineResultTypeMethod.ToItemId(cmd.res.resultType), SlotMachineResultTypeMethod.GetCount(cmd.res.resultType));

        MissionManager.Instance.Save();
		
        Refresh();
        toolbar.Refresh();
    }
}
