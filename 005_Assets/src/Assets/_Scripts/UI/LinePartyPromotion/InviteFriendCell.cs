/*
 * Grid cell for one friend in the invite list. SetCell shows the name, attaches the friend's info
 * to the invite button, and hides that button once the friend is marked received. A click checks
 * today's invite limit and asks for confirmation, and SendInvitation then calls the server. The
 * reply adds the reward items, marks the friend, updates counters and panels, and then notifies
 * LineManager. The friend picked on click is kept in fields until the reply arrives.
 */
using UnityEngine;

public class InviteFriendCell : UIGridCell
{
    public UITexture pic;
    public UISysFontLabel userName;
    public common.util.MethodCall inviteButton;
    public GameObjectSwitch buttonSwitch;

    public UITexture defaultPic;
    public InviteFriendPopup mainPopup;

    public PopupBehaviour invitePopup;
    public PopupBehaviour completePopup;

    private LineFriend lineFriend;
    private LineFriendInfo friendInfo;

    private static System.Action ga;

    public int energyReward=1;
    public int coinReward=100;

    void OnDisable()
    {
        // Resetting to the default picture keeps a reshown cell from briefly showing the previous
        // friend's photo.
        pic.mainTexture = defaultPic.mainTexture;
    }

    public override void SetCell(object val, string color)
    {
        LineFriendInfo v = val as LineFriendInfo;
        LineFriend lf = v.lineFriend;

        userName.text = lf.name;
        inviteButton.methodParam = v;
        buttonSwitch.Set(!v.isReceived);

        // The download replaces pic later, with defaultPic's texture handed over as the fallback.
        PatchManager.GetInstance().patcher.AddLoadTexture(new Patcher.LoadTextureInfo(lf.imageUrl, string.Empty, pic, defaultPic.mainTexture));
    }

    void OnClickInvite(object param)
    {
        if (UserAccount.todayInviteCount < UserAccount.MAX_INVITATION_COUNT)
        {
            friendInfo = param as LineFriendInfo;
            lineFriend = friendInfo.lineFriend;

            invitePopup.ShowMessage(MessagePool.Get("Invite confirm", lineFriend.name), SendInvitation, delegate { });
        }
        else
        {
            MessagePopup.ShowMessage(MessagePool.Get("Invitation limit"));
        }
    }

    void SendInvitation()
    {
        WPInviteFriend.Request(lineFriend.mid, DeviceType.ANDROID, Res_InviteFriend);
    }

    void Res_InviteFriend(DaldaRo.AsyncHttpCommand<ReqInviteFriend, ResInviteFriend> cmd)
    {
        if (WPInviteFriend.PreCheck(cmd, Res_InviteFriend) == false)
        {
            return;
        }

        foreach (var item in cmd.res.rewardList)
        {
            UserAccount.AddItem(item);
        }

        // The flag is set on the shared info object, so the button stays hidden when the grid
        // rebuilds. lineFriend is kept for the LINE call below.
        friendInfo.isReceived = true;
        friendInfo = null;

        InviteCompleted();

        LineManager.Instance.InviteFriend(lineFriend.mid, InviteFriendCallback);
    }

    void InviteFriendCallback(string str)
    {
    }

    void InviteCompleted()
    {
        UserAccount.todayInviteCount++;
        UserAccount.totalInviteCount++;

        completePopup.ShowMessage(MessagePool.Get("Invite limit", UserAccount.todayInviteCount));

        UiPanelManager.GetPanel<CurrencyPanel>().Refresh();

        buttonSwitch.Set(false);
        mainPopup.RefreshInfo();
    }
}
