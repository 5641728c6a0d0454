/*
 * Sprite-animated effect that rides on a Jewel object. OnEnable stops and replays its tk2d
 * animation at x 3000 plus the offset. Each FixedUpdate then moves it onto Jewel's position plus
 * the offset and despawns it once the animation has finished.
 */
using UnityEngine;

/// <summary>
/// 물음표 뽑기 먹어서 젬이나 코인으로 변하기전 나는 이펙트.
/// 
/// </summary>
public class Effect_Up : Basetk2d
{
    public Effect_Up()
        : base()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_UP;
    }
    public GameObject Jewel=null;
    public override void OnRemoveObject()
    {
        // Nothing happens until both the sprite and Jewel are set, so Jewel must be assigned for
        // the effect to move or despawn.
        if (Tk2Sprite == null)
            return;
        if (Jewel == null)
        {
            return;
        }
        if (bInitDrawCk == true)
        {
            return;
            
        }
        tempPostion = Jewel.transform.position;
        
        if (!aAni.Playing)
        {
            ActiveFalse();

        }
        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;

        transform.position = tempPostion;
      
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
        aAni.Stop();
        if (aAni.Playing)
        {
        }
        // Only x is forced to 3000; y and z keep whatever tempPostion held from the previous use.
        tempPostion = new Vector3(3000f, tempPostion.y, tempPostion.z);

        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;
        transform.position = tempPostion;
        PlayAni();
    }
}
