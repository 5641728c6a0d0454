/*
 * Particle effect that follows the player. Move sets t to the player's position plus the offset,
 * but only after Start has run, while a player exists and while the effect is not parked by
 * OnInitDrawCk.
 */
using UnityEngine;

/// <summary>
/// 아이템 먹었을때의 이펙트!!
/// </summary>
public class Effect_Item_Get : BaseParticle
{
    
    public Effect_Item_Get()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_ITEM_GET;
    }
    private Transform playerTransform;
    Vector3 tempVector;
    public override void Move()
    {
        if (!StartCk)
        {
            return;
        }
        if (gameInfo.player == null)
        {
            return;
        }
        if (bInitDrawCk == true)
        {
            return;
        }

        tempVector = gameInfo.player.transform.position;
        tempVector.x += addX;
        tempVector.y += addY;
        tempVector.z += addZ;
        t.position = tempVector;
    }
}
