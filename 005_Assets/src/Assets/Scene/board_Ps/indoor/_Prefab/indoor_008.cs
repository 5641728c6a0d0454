/*
 * Animation-driven effect whose end hands control back to the player. When AniObj's animation
 * stops, it despawns, sets the player to OS_LAND and calls Unbeatable. If the game enters fever
 * while the animation still plays, it despawns without touching the player.
 */
using UnityEngine;

/// <summary>
/// 제임스 영웅 소환...!
/// </summary>
public class Effect_James_Hero : BaseUnityAni
{
    private BaseGameManager gameManager;
    public Effect_James_Hero()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_JAMES_HERO;
    }

    public override void OnRemoveObject()
    {
        
        if (!AniObj.transform.animation.animation.isPlaying)
        {
            ActiveFalse();
            GameInfo.GetInstance().player.State_vaule = BaseObject.Obj_State.OS_LAND;
            GameInfo.GetInstance().player.Unbeatable();
            if (gameManager == null)
            {
                gameManager = BaseGameManager.Instance;
            }
        }
        else if(GameInfo.GetInstance().GameState == GameInfo.GS_State.GS_FEVER)
        {
            ActiveFalse();
        }
    }
    
}
