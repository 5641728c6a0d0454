using DaldaRo;
using UnityEngine;

public class MissionCompleteRequest
{
    Mission mission;
    Callback onSuccess;

    public MissionCompleteRequest(Mission mission)
    {
        this.mission = mission;
    }

    public void Send(Callback endFunc)
    {
        this.onSuccess = endFunc;

        if(BootStrapBehaviour.isOffLineMode)
        {
            mission.Complete(true);
            UserAccount.AddItem(new UserItem(mission.GetRewardType()));

#if !BEFORE_RELEASE
            common.config.GamePrefs.SetBool("mission" + mission.GetId(), true);
#endif
            SendSuccess();
        }
        else
        {
            // 퀘스트 완료시킴
            if (mission.GetInitialCount() < mission.GetThreshold())
            {
                MissionPerformRequest p = new MissionPerformRequest(mission, true);
                p.Send(SendComplete);
            }
            // 이미 완료된 퀘스트면 보상만 
            else
            {
                SendComplete();
            }
        }
    }

    void SendComplete()
    {
        if (mission.IsNewlyCompleted())
        {
            WPMissionReward.Request(mission.GetId(), Res_MissionReward);
        }
        else
        {
            SendSuccess();
        }
    }

    void Res_MissionReward(AsyncHttpCommand<ReqMissionReward, ResMissionReward> cmd)
    {
        if (WPMissionReward.PreCheck(cmd, Res_MissionReward) == false)
        {
            if (cmd.res != null && cmd.res.result == 10000)
            {
                SendSuccess();
            }
            return;
        }

        mission.Complete(true);

        if (cmd.res.questReward != null)
        {
            UserAccount.AddQuestReward(cmd.res.questReward);
        }

        SendSuccess();
    }

    void SendSuccess()
    {
        if (onSuccess != null)
        {
            onSuccess();
        }
    }
}
