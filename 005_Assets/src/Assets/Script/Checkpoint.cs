/*
 * Checkpoint pickup. While stamina is above zero, player contact hides it, plays its effect and
 * sound, adds GameData.CHECK_POINT_HP through GameInfo.AddTime and counts a checkpoint mission.
 */
using UnityEngine;

public class Checkpoint : ItemObj
{
    GameObject get_goal;

    public Checkpoint()
    {
        TypeObj = (int)Obj_Type.OT_Checkpoint;
    }

    protected void OnTriggerEnter(Collider coll)
    {
        if (gameInfo.Stamina <= 0.0f)
            return;

        if (coll.gameObject.CompareTag("Player"))
        {
            ActiveFalse();
            gameManagerbehaviour.OnGameEffect((int)GameDefine.EffectEnum.CheckPoint_Effect, transform.position);

            GameInfo.AddTime( GameData.CHECK_POINT_HP );

            gameInfo.IncrementMissionCnt(MissionCountType.CheckPoint);
            GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_CP);
        }
    }
}
