/*
 * Forwards two animation events to the BonusTimeUI on bonusTime. The first updates the level
 * badge; the second updates the gauge sprites and the HP bar.
 */
using UnityEngine;
using common.util;

public class BossHpAniEvent : MonoBehaviour
{
    #region Variables

    public GameObject bonusTime;

    #endregion Variables

    public void BonusTimeHPEvent1()
    {
        bonusTime.GetComponent<BonusTimeUI>().Refresh1();
    }

    public void BonusTimeHPEvent2()
    {
        bonusTime.GetComponent<BonusTimeUI>().Refresh2();
    }
}
