/*
 * Particle effect placed on enable at the player's position shifted by addX/addY/addZ.
 */
using UnityEngine;

/// <summary>
/// 경험치 패키인지..
/// </summary>
public class Effect_Get_Pack : BaseParticle
{
    public Effect_Get_Pack()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_GET_PACK;
    }

    void OnEnable()
    {
        // OnEnable can run before Start, so gameInfo may still be unset here; without a player,
        // nothing is placed.
        if (gameInfo == null)
        {
            gameInfo = GameInfo.GetInstance();
        }
        if (gameInfo.player == null)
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
