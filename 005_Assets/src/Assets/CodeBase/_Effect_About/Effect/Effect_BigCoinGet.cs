using UnityEngine;

/// <summary>
/// 코인 이펙트
/// </summary>
public class Effect_BigCoinGet : Basetk2d
{

   
}
