/*
 * Element magnet particle whose Move keeps it at the player's position plus the addX/addY/addZ
 * offset, except while parked by OnInitDrawCk.
 */
using UnityEngine;

/// <summary>
/// 엘리멘트 자석이펙트
/// </summary>
public class Effect_Magnet_Big : BaseParticle	
{
    public Effect_Magnet_Big()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_MAGNET_BIG;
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
