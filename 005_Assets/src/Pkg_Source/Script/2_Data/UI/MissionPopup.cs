/*
 * Mission list popup. Each refresh lists the open missions and marks any mission absent from the
 * previous refresh as new, so its cell animates. Claiming a reward sends a MissionCompleteRequest,
 * then shows the reward and reloads server data. Closing the reward popup refreshes the list and
 * the ranking panel and runs onMissionComplete. On closing, the evaluated mission count is saved
 * to GamePrefs for RefreshNewlyCompleted to compare against.
 */
using System.Collections.Generic;
using System.Collections;
using DaldaRo;
using System;

public class MissionPopup : PopupBehaviour
{
    public const string MISSION_COUNT_PREF = "mission_completed";

    public UIGridLayout grid;
    public RewardPopup rewardPopup;
    public Action onMissionComplete;

    HashSet<Mission> initialMissions;
	Mission tutorialMission;
	Mission rewardMission;

    public static bool RefreshNewlyCompleted()
    {
        int curCount = MissionManager.Instance.Evaluate().Count;
        int prevCount = common.config.GamePrefs.GetInt(MISSION_COUNT_PREF);

        // True only when more missions evaluate now than were stored at the last close, e.g.
        // stored 3 and now 5 gives true.
        return prevCount < curCount;
    }

    protected override void OnShowBegin()
    {
        base.OnShowBegin();

        List<Mission> list = MissionManager.Instance.GetOpen();

        Refresh();
    }

    protected override void OnShowEnd()
    {
        int completed = MissionManager.Instance.Evaluate().Count;
        common.config.GamePrefs.SetInt(MISSION_COUNT_PREF, completed);
    }

    void OnClickTutorialReward()
    {
        OnClickMissionReward(tutorialMission);
    }

    IEnumerator ScrollToRow(int row)
    {
        yield return null;

        UIDraggablePanel panel = grid.GetComponent<UIDraggablePanel>();

        panel.ResetPosition();
        panel.MoveRelative(new UnityEngine.Vector3(0, grid.cellSize.y * row, 0));
    }

    public void Refresh()
    {
        List<MissionCellData> list = new List<MissionCellData>();
        List<Mission> missions = MissionManager.Instance.GetOpen();

        foreach (Mission m in missions)
        {
            // On the first refresh initialMissions is null, so no cell is tagged new.
            list.Add(new MissionCellData(m, initialMissions != null && !initialMissions.Contains(m)));
        }

        grid.SetModel(list, true, 1);

        // The snapshot is taken after building the model, so the next refresh compares against
        // this one.
        initialMissions = new HashSet<Mission>(missions);
    }

    void OnClickMissionReward(object reward)
    {
        rewardMission = reward as Mission;

        // Clicks on missions where IsNewlyCompleted is false do nothing.
        if (rewardMission.IsNewlyCompleted())
        {
            MissionCompleteRequest req = new MissionCompleteRequest(rewardMission);
            req.Send(MissionComplete);
        }
    }

    void MissionComplete()
    {
        // The list is refreshed only after the reward popup closes, through OnCloseRewardPopup.
        rewardPopup.ShowReward(rewardMission.GetRewardType(), rewardMission.GetRewardValue(), OnCloseRewardPopup);
        SoundResManager.Instance.Play(GameDefine.GameSound.ui_get);

        MissionManager.Instance.RequestServerData();
    }

    void OnCloseRewardPopup()
    {
        Refresh();
        UiPanelManager.GetPanel<RankingPanel>().Refresh();

        if (onMissionComplete != null)
        {
            onMissionComplete();
        }
    }

    protected override void OnHideEnd()
    {
        base.OnHideEnd();

        UiPanelManager.GetPanel<RankingPanel>().Refresh();
    }
}

public class MissionCellData
{
    public Mission mission;
    public bool newTag;

    public MissionCellData(Mission mission, bool newTag)
    {
        this.mission = mission;
        this.newTag = newTag;
    }
}
