/*
 * Plays a centered text animation for speed-up, revive, last-spurt and start-dash events, one at a
 * time. Init caches the transform and animation and parks the panel at y 1000. Each trigger either
 * moves the panel to the origin, activates its effect object and starts DoAnimate, or pushes an
 * entry onto effect_stack and deactivates that object. It pushes when an animation is playing or
 * entries are already stacked. DoAnimate waits for the clip length, then pops one stacked entry or
 * parks the panel, hides the object and calls the callback. Init must run before any trigger,
 * because anim and t are unset until then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using common.util;

public class CenterFontEffectBehaviour : MonoBehaviour
{
    public delegate void OnEnd();

    public GameObject LastSpurtEff;
    public GameObject ReviveEff;
    public GameObject SpeedUpEff;
    public GameObject StartDashEff;

    /// <summary>
    /// Kinds recorded in stacked entries. No method here pushes DISTANCE.
    /// </summary>
    private enum TEXT_TYPE
    {
        SPEEDUP,
        REVIVE,
        STARTDASH,
        LASTSPURT,
        DISTANCE
    };

    private struct EFFECT_OBJ
    {
        public TEXT_TYPE type;
        public int distance;
    };

    private const string sname_SpeedUp    = "text_speedup";
    private const string sname_Lastspurt  = "txt_lastspurt_center";
    private const string sname_Revive     = "txt_revive_center";
    private const string sname_Startdash  = "txt_startdash_center";

    private System.Collections.Generic.Stack<EFFECT_OBJ> effect_stack 
                        = new System.Collections.Generic.Stack<EFFECT_OBJ>();
    /// <summary>
    /// Reused scratch value. Each push copies it into the stack, and DoAnimate overwrites it with
    /// the popped entry.
    /// </summary>
    private EFFECT_OBJ stack_obj;

    private Animation anim;
    private Transform t;
    public OnEnd onEnd;

    public static CenterFontEffectBehaviour Instance
    {
        get
        {
            return Singleton<CenterFontEffectBehaviour>.Instance;
        }
    }

    void OnEnable()
    {
        Singleton<CenterFontEffectBehaviour>.OnEnable(this);
    }

    void OnDisable()
    {
        Singleton<CenterFontEffectBehaviour>.OnDisable(this);
    }

    public void Init()
    {
        t = transform;
        anim = animation;
        // y 1000 is the parked position that hides the panel. The triggers move it to the origin
        // to show it.
        t.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
    }

    public void Clear()
    {
        // Drops the stacked entries and parks the panel. A DoAnimate that is already running still
        // finishes and calls its callback.
        effect_stack.Clear();
        t.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
    }

    private IEnumerator DoAnimate(OnEnd endFunc, GameObject Obj)
    {
        anim.PlayEx();
        // The wait uses the length of the animation's default clip, so every effect object waits
        // the same time.
        yield return new WaitForSeconds(anim.clip.length);

        // If entries are waiting, one is popped into stack_obj and the panel stays at the origin.
        // Otherwise the panel is parked at y 1000.
        if (effect_stack.Count > 0)
        {
            stack_obj = effect_stack.Pop();
        }
        else
        {
            t.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
        }
        Obj.SetActive(false);

        if (endFunc != null)
            endFunc();

    }

    public void Distance(int _distace)
    {
    }

    public void Speedup(OnEnd endFunc)
    {
        // Plays at once only when nothing is animating and nothing is stacked. Otherwise the
        // request is stacked and endFunc is not kept, so a stacked request never calls it.
        if (!anim.isPlaying && effect_stack.Count == 0)
        {
            t.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            StartCoroutine(DoAnimate(endFunc, SpeedUpEff));
            // StartCoroutine runs DoAnimate up to its first yield, so anim.PlayEx runs before this
            // object is activated. Lastspurt and StartDash activate their object first.
            SpeedUpEff.SetActive(true);
        }
        else
        {
            stack_obj.type = TEXT_TYPE.SPEEDUP;
            stack_obj.distance = 0;
            effect_stack.Push(stack_obj);
            SpeedUpEff.SetActive(false);
        }
    }

    public void Revive(OnEnd endFunc = null)
    {
        if (!anim.isPlaying && effect_stack.Count == 0)
        {
            t.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            StartCoroutine(DoAnimate(endFunc, ReviveEff));
            ReviveEff.SetActive(true);
        }
        else
        {
            stack_obj.type = TEXT_TYPE.REVIVE;
            stack_obj.distance = 0;
            effect_stack.Push(stack_obj);
            ReviveEff.SetActive(false);
        }
    }

    public void Lastspurt(OnEnd endFunc = null)
    {
        if (!anim.isPlaying && effect_stack.Count == 0)
        {
            t.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            LastSpurtEff.SetActive(true);
            StartCoroutine(DoAnimate(endFunc, LastSpurtEff));
        }
        else
        {
            stack_obj.type = TEXT_TYPE.LASTSPURT;
            stack_obj.distance = 0;
            effect_stack.Push(stack_obj);
            LastSpurtEff.SetActive(false);
        }
    }

    public void StartDash(OnEnd endFunc = null)
    {
        if (!anim.isPlaying && effect_stack.Count == 0)
        {
            t.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            StartDashEff.SetActive(true);
            StartCoroutine(DoAnimate(endFunc, StartDashEff));
        }
        else
        {
            stack_obj.type = TEXT_TYPE.STARTDASH;
            stack_obj.distance = 0;
            effect_stack.Push(stack_obj);
            StartDashEff.SetActive(false);
        }
    }
}
