/*
 * Holds the FEVER letter enumeration, demo progress steps, and the ready, playing and over game
 * states.
 */
using UnityEngine;

namespace GameDefine
{
    public enum FEVERChar
    {
        /// <summary>
        /// E occurs twice in FEVER, so the two letters are kept apart as E_1 and E_2.
        /// </summary>
        F,
        E_1,
        V,
        E_2,
        R,
    }

    public enum DemoState
    {
        First,                  // 첫번쨰에는 걸어서 쿠폰득
        GetCoupon,              // 회원가입할때쯤에 쿠폰 날라옴
        DoChasing,
        Second,
        ChasingEnd
    }

    internal enum GameState
    {
        STT_READY,
        STT_GAME,
        STT_OVER
    }
}
