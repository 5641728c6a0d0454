/*
 * Particle effect whose Move pins it, on each call, to the player's position shifted by the
 * addX/addY/addZ offset.
 */
using UnityEngine;

/// <summary>
/// 뽑기 5개 체력포션 받으면 적용됨.
/// 
/// </summary>
public class Effect_HP_Up : BaseParticle
{
    public Effect_HP_Up()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_HP_UP;
    }



    public override void Move()
    {
        t.position = new Vector3(gameInfo.player.t.position.x + addX, gameInfo.player.t.position.y + addY, gameInfo.player.t.position.z + addZ);
    }
}
