/*
 * Holds a progress count in memory only: SetCount overwrites it, GetCountImpl returns it, and
 * completion leaves it unchanged.
 */
using UnityEngine;

public class TutorialMission : Mission
{
    private int count = 0;

    public TutorialMission(MissionInfo info) : base(info)
    { }

    protected override int GetCountImpl ()
    {
        return count;
    }

    public override void SetCount (int val)
    {
        count = val;
    }

    protected override void OnComplete ()
    {

    }
}
