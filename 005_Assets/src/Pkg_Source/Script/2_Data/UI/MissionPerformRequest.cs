/*
 * Reports progress on one or more missions and moves each mission's initial count forward once
 * accepted. Offline, the initial count is set locally to the threshold when completing, or else to
 * the current count. Online, only the increase since the initial count is sent per mission. The
 * response then decides the new initial counts and completion flags before the stored callback
 * runs.
 */
using DaldaRo;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionPerformRequest
{
    IEnumerable<Mission>    missions;
    Action                  onSuccess;
    bool                    complete;

    /// <summary>
    /// Wraps a single mission in a one-element array so both constructors share one path.
    /// </summary>
    public MissionPerformRequest(Mission m, bool complete) : this(new Mission[] { m }, complete) {}

    public MissionPerformRequest(IEnumerable<Mission> missions, bool complete)
    {
        this.missions = missions;
        this.complete = complete;
    }

    public void Send(Action endFunc)
    {
        this.onSuccess = endFunc;

        if(BootStrapBehaviour.isOffLineMode)
        {
            foreach (Mission m in missions)
            {
                int value = complete ? m.GetThreshold() : m.GetCount();
                m.SetInitialCount(value);
            }

            SendSuccess();
        }
        else
        {
            List<QuestInfo> list = new List<QuestInfo>();
            foreach (Mission m in missions)
            {
                int value = complete ? m.GetThreshold() : m.GetCount();
                if ((m.GetId() / 1000) == 13)
                    Debug.Log("" + m.GetId() + ": count " + m.GetCount() + " val " + m.GetInitialCount());
                // Sends only the increase since the last sync, e.g. threshold 10, initial count 4
                // and complete true give point 6.
                list.Add(new QuestInfo(m.GetId(), value - m.GetInitialCount()));
            }
                       
            WPMissionPerform.Request(list, Res_MissionPerform);
        }
    }   

    void Res_MissionPerform(AsyncHttpCommand<ReqMissionPerform, ResMissionPerform> cmd)
    {
        // On a failed PreCheck the callback is not called from here.
        if (WPMissionPerform.PreCheck(cmd, Res_MissionPerform) == false)
        {
            return;
        }

        if (cmd.res.userQuest != null)       
        {
            foreach (UserQuest q in cmd.res.userQuest)
            {
                Mission m = MissionManager.Instance[q.questId];

                // The server's point is added to the current count, not to the initial count.
                int value = m.GetCount() + q.point;
                m.SetInitialCount(value);

                // 완료
                if (q.receiveRewardYn)
                {
                    m.Complete(true);
                }
            }
        }
        else
        {
            // Without per-quest results, the request's own deltas are applied, e.g. initial 4 plus
            // point 6 gives 10, the value that was sent.
            foreach (QuestInfo q in cmd.req.questPerformList)
            {
                Mission m = MissionManager.Instance[q.questId];
                m.SetInitialCount(m.GetInitialCount() + q.point);
            }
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
