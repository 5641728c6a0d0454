/*
 * Sprite-animated effect pinned to the player. OnEnable finds its tk2d sprite and animator, places
 * it at the player plus the offset and starts the animation.
 */
using UnityEngine;

/// <summary>
/// 연막이펙트
/// </summary>
public class Effect_Fly : Basetk2d
{
    public Effect_Fly() : base() 
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_FLY;
        
    }

    protected override void OnEnable()
    {
        if (gameInfo == null)
        {
            gameInfo = GameInfo.GetInstance();
        }
        if (gameInfo.player == null)
        {
            return;
        }
        if (bInitDrawCk == true)
        {
            return;
        }
        Tk2Sprite = gameObject.GetComponent<tk2dSprite>();
        aAni = Tk2Sprite.transform.GetComponent<tk2dSpriteAnimator>();
        
        tempPostion = gameInfo.player.t.position;
        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;
        transform.position = tempPostion;
        PlayAni();
    }

    /// <summary>
    /// This override replaces the Basetk2d one and never calls it, so the animation ending does not
    /// despawn the effect; every FixedUpdate only re-pins it to the player.
    /// </summary>
    public override void OnRemoveObject()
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
