/*
 * Magnet item particle. Move places it at the player's position plus addX/addY/addZ and returns
 * early while the initial-draw flag is set.
 */
using UnityEngine;
/// <summary>
/// 자석아이템 이펙트
/// </summary>
public class Effect_Magnet_Item : BaseParticle
{
    public Effect_Magnet_Item()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_MAGNET_ITEM;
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
