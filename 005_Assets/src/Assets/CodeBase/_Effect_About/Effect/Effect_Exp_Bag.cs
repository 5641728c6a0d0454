using UnityEngine;

/// <summary>
/// 경험치그릇 이펙트
/// </summary>
public class Effect_Exp_Bag : BaseParticle
{
    public Effect_Exp_Bag()
    {
        // Pool type id that ActiveFalse passes to DespawnPoolType.
        TypeObj = (int)BaseGameManager.GOBJ_TYPE.EFFECT_EXP_BAG;
    }
}
