/*
 * Item particle effect that tracks the player. Each Move call copies the player's position and
 * adds addX/addY/addZ, unless bInitDrawCk marks it parked.
 */
using UnityEngine;

/// <summary>
/// 버섯인지 먹었구....
/// 이펙트.
/// </summary>
public class Effect_Magnet_Big_Item : BaseParticle
{
    public Effect_Magnet_Big_Item()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_MAGNET_BIG_ITEM;
    }
    public override void Move()
    {
        if (bInitDrawCk == true)
        {
            return;
        }


        tempPostion = gameInfo.player.t.position;
        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;

        transform.position = tempPostion;
    }
}
