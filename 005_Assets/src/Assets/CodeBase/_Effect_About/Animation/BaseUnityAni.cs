/*
 * Base for pooled effects driven by a Unity Animation on AniObj. When enabled it snaps to the
 * player's position plus the addX/addY/addZ offset and starts the animation, and each FixedUpdate
 * it despawns once that animation has stopped.
 */
using UnityEngine;

/// <summary>
/// 애니가 있는 부모이펙트
/// </summary>
public class BaseUnityAni : BaseEffect
{
    public GameObject AniObj = null;
    //맨처음에 한번만 들어온다. 변경하고싶으면 Awkae
    public override void Start()
    {
        base.Start();
        StartCk = true;
    }

    public override void OnRemoveObject()
    {
        if (!AniObj.transform.animation.animation.isPlaying)
        {
            ActiveFalse();
        }
    }

    protected virtual void OnEnable()
    {
        // OnEnable can run before Start on first activation, so gameInfo may still be unset here.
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
        AniObj.transform.animation.PlayEx();
    }
}
