/*
 * Base for pooled effects animated by a tk2dSpriteAnimator. OnEnable grabs the sprite and
 * animator, stops the animator, places the effect at the player plus the offset and plays it from
 * the start. Every FixedUpdate, OnRemoveObject despawns it once the animator is no longer playing.
 */
using UnityEngine;

/// <summary>
/// tk2spirite있는 부모이펙트
/// </summary>
public class Basetk2d : BaseEffect
{

    public tk2dSprite Tk2Sprite;
    public tk2dSpriteAnimator aAni;
    public override void Start()
    {
        base.Start();
        StartCk = true;
        // This needs Tk2Sprite already set, either from the inspector or from OnEnable, which runs
        // before Start.
        aAni = Tk2Sprite.transform.GetComponent<tk2dSpriteAnimator>();
    }

    public override void OnRemoveObject()
    {
        if (Tk2Sprite == null)
            return;
        if (!aAni.Playing)
        {
            ActiveFalse();

        }
    }

    protected virtual void OnEnable()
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
        aAni.Stop();
        if (aAni.Playing)
        {
            ActiveFalse();
        }
        tempPostion = gameInfo.player.t.position;
        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;
        transform.position = tempPostion;
         PlayAni();

        
    }
    /// <summary>
    /// 애니시작
    /// </summary>
    public void PlayAni()
    {
        if (Tk2Sprite == null)
            return;
        aAni.Play();
    }

}
