/*
 * Popup listing friends to invite, shown in pages of up to CELL_COUNT entries taken from
 * UserAccount.friends4Inviting. tempFriendInfoList holds the current page. The prev and next
 * buttons pass one of its entries to SetFriendInfoList, which finds that entry in the full list,
 * computes the next window, fills the grid and updates the buttons. RefreshInfo shows the total
 * invite count and ticks each reward milestone reached, and InviteFriendCell calls it after an
 * invite succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class InviteFriendPopup : PopupBehaviour
{
    private const int CELL_COUNT = 48;

    public UIGridLayout friendsGrid;
    public GameObject noList;

    public UILabel inviteCount;

    public UIGridLayout rewardGrid;
    public ToolBar toolbar;

    public UIDraggablePanel targetPanel;

    public UISprite prevBtnBack;
    public UISprite prevBtnTextImg;
    public BoxCollider prevCollider;
    public UISprite nextBtnBack;
    public UISprite nextBtnTextImg;
    public BoxCollider nextCollider;
    public GameObject buttonObj;
    
    /// <summary>
    /// Total-invite milestones, matched by index to rewardGrid rows; with 25 invites in total, the
    /// first two are ticked.
    /// </summary>
    private int[] REWARD_COUNT = new int[] { 5, 20, 30, 50 };

    private List<LineFriendInfo> tempFriendInfoList = new List<LineFriendInfo>();

    private Color backEnableColor = new Color(55.0f / 255.0f, 45.0f / 255.0f, 30.0f / 255.0f);
    private Color textEnableColor = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
    private Color backDisableColor = new Color(131.0f / 255.0f, 109.0f / 255.0f, 74.0f / 255.0f);
    private Color textDisableColor = new Color(190.0f / 255.0f, 161.0f / 255.0f, 114.0f / 255.0f);

    public override void Init()
    {
    }

    protected override void OnShowBegin()
    {
        Refresh();
    }

    void OnClickClose()
    {
        SetVisible(false);
    }

    void OnFriendGridEndPosition()
    {
        PatchManager.GetInstance().patcher.ClearQueue();
        PatchManager.GetInstance().patcher.ClearTexInfoList();
    }

    void SetFriendGrid(List<LineFriendInfo> friends4Inviting)
    {
        friendsGrid.SetModel(friends4Inviting, true, 3);
    }

    public void Refresh()
    {
        // 버튼 바로 보이게 
        buttonObj.SetActive(UserAccount.friends4Inviting.Count > CELL_COUNT);

        if (UserAccount.friends4Inviting.Count > 0)
        {
            noList.SetActive(false);
            friendsGrid.gameObject.SetActive(true);
            friendsGrid.onEndPosition = OnFriendGridEndPosition;
            SetFriendInfoList(0, true);
        }
        else
        {
            noList.SetActive(true);
            friendsGrid.gameObject.SetActive(false);
        }

        RefreshInfo();
    }

    public void RefreshInfo()
    {
        inviteCount.text = UserAccount.totalInviteCount.ToString();

        for (int i = 0; i < REWARD_COUNT.Length; i++)
        {
            rewardGrid.GetCell(i, 0).FindChild("Checked").gameObject.SetActive(UserAccount.totalInviteCount >= REWARD_COUNT[i]);
        }

        toolbar.Refresh();
    }

    void CompleteMission()
    {
        MissionManager.Instance.Complete<InviteFriendMission>(true, OnComplete);
    }

    void OnComplete()
    {
        UiPanelManager.GetPanel<CurrencyPanel>().Refresh();
    }

    void SetFriendInfoList(int beginIndex, bool next)
    {
        PatchManager.GetInstance().patcher.ClearQueue();

        int startIndex = 0;
        // An empty page or a grid without cells restarts at the first friend.
        if (tempFriendInfoList.Count == 0 || friendsGrid.components == null || friendsGrid.components.Length == 0)
        {
            startIndex = 0;
        }
        else if (next)
        {
            LineFriendInfo t = tempFriendInfoList[beginIndex];
            startIndex = Mathf.Min(UserAccount.friends4Inviting.Count - 1, UserAccount.friends4Inviting.IndexOf(t) + 1);
        }
        else
        {
            // Previous starts CELL_COUNT before the given entry. From the page 96 to 99,
            // OnClickPrev passes index 0, which is friend 96, so the new window is 48 to 96.
            LineFriendInfo t = tempFriendInfoList[beginIndex];
            int findIndex = UserAccount.friends4Inviting.IndexOf(t);
            startIndex = Mathf.Max(0, findIndex - CELL_COUNT);
        }

        int endIndex = System.Math.Min(startIndex + CELL_COUNT, UserAccount.friends4Inviting.Count);

        tempFriendInfoList.Clear();

        for (int i = startIndex; i < endIndex; i++)
        {
            tempFriendInfoList.Add(UserAccount.friends4Inviting[i]);
        }

        SetFriendGrid(tempFriendInfoList);

        targetPanel.ResetPosition();

        UpdateButtonState(startIndex, endIndex);

        // Repositioning waits a frame so the cells created by SetModel are in place first.
        StartCoroutine(Revalidate());
    }

    IEnumerator Revalidate()
    {
        yield return null;
        NGUIUtil.Reposition(friendsGrid.transform);
    }

    void OnClickPrev()
    {
        // Any page of 48 or fewer entries gives 0, the page's first entry.
        int startIndex = Mathf.Max(0, tempFriendInfoList.Count - CELL_COUNT);
        SetFriendInfoList(startIndex, false);
    }

    void OnClickNext()
    {
        SetFriendInfoList(tempFriendInfoList.Count - 1, true);
    }

    void UpdateButtonState(int startIndex, int endIndex)
    {
        // Prev is live unless the window starts at the first friend, and next unless it ends at
        // the last. Disabled colliders block clicks while the colors show the state.
        bool prevEnable = UserAccount.friends4Inviting.Count != 0 && startIndex != 0;
        bool nextEnable = UserAccount.friends4Inviting.Count != 0 && endIndex != UserAccount.friends4Inviting.Count;

        prevCollider.enabled = prevEnable;
        nextCollider.enabled = nextEnable;

        if (prevEnable)
        {
            prevBtnBack.color = backEnableColor;
            prevBtnTextImg.color = textEnableColor;
        }
        else
        {
            prevBtnBack.color = backDisableColor;
            prevBtnTextImg.color = textDisableColor;
        }

        if (nextEnable)
        {
            nextBtnBack.color = backEnableColor;
            nextBtnTextImg.color = textEnableColor;
        }
        else
        {
            nextBtnBack.color = backDisableColor;
            nextBtnTextImg.color = textDisableColor;
        }
    }
}
