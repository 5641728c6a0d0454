/*
 * Laser effect attached to the player that scores hits through trigger contacts. Move keeps it at
 * the player plus the offset, shifted 35 right and 50 up while Giant. OnTriggerEnter handles each
 * collider it touches: obstacles are marked and runners are killed, each adding score, a hit
 * effect, a sound and floating text.
 */
using UnityEngine;

/// <summary>
///  레인보우 스킬쓸때 나오는 레이저 닿았을때 이펙트
/// </summary>
public class Effect_Laser : BaseParticle
{
    public Effect_Laser()
    {
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_LASER;
       
    }

    CharFontEffectPool charFontEffectPool;

    public override void Start()
    {
        base.Start();
        // charFontEffectPool is set only here, and the null checks below cover the case where no
        // pool instance exists.
        charFontEffectPool = CharFontEffectPool.Instance;
    }

    protected void OnTriggerEnter(Collider coll)
    {
        string BuffTag = coll.gameObject.tag;
     
        obstacle hitObstacle = coll.gameObject.GetComponent<obstacle>();
        // For an obstacle hit, GameData.SMASH is added to both CurCandyScore and CharBonusScore.
        if (hitObstacle != null)
        {
            hitObstacle.SetPlayergiant(true);
            BaseGameManager.Instance.OnGameEffect((int)BaseGameManager.GOBJ_TYPE.EFFECT_HIT_LASER, hitObstacle.transform.position);
            GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_crash1);

            gameInfo.CurCandyScore += GameData.SMASH;

            gameInfo.CharBonusScore += GameData.SMASH;

           

            if (charFontEffectPool != null)
            {
                charFontEffectPool.StartEffect("txt_smash", GameData.SMASH);
            }
        }
        AI_Runner ai_runner = coll.gameObject.GetComponent<AI_Runner>();
        if(ai_runner != null)
        {
            // Runners already in OS_DIE are skipped, so a runner that touches the laser again is
            // not scored or killed a second time.
            if (ai_runner.State_vaule == BaseObject.Obj_State.OS_DIE)
                return;
            GameInfo.GetInstance().Stamina += GameData.TRAMPLE_HP;

             gameInfo.CurCandyScore += GameData.HIT;

             gameInfo.HitBonusScore += GameData.HIT;

             BaseGameManager.Instance.OnGameEffect((int)BaseGameManager.GOBJ_TYPE.EFFECT_HIT_LASER, ai_runner.t.position);
            ai_runner.OnDieAction();

            GameSoundBehaviour.Instance.PlaySound(GameDefine.GameSound.game_crash_laser);

            if (charFontEffectPool != null)
            {
                charFontEffectPool.StartEffect("txt_hit", GameData.HIT);
            }
        }


    }


    public override void Move()
    {
        if(bInitDrawCk == true)
        {
            return;
        }

        tempPostion = gameInfo.player.t.position;
        tempPostion.x += addX;
        tempPostion.y += addY;
        tempPostion.z += addZ;
        if (gameInfo.player.Giant)
        {
            tempPostion.x += 35f;
            tempPostion.y += 50f;
        }
        transform.position = tempPostion;
        transform.localRotation = Quaternion.identity;
        // The position is written through the transform each step, so the rigidbody is woken to
        // keep it from sleeping.
        rigidbody.WakeUp();

    }
    
}
