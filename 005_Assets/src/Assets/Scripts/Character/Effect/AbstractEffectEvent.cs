/*
 * Base class for timed effects that fire scheduled callbacks or activation changes as playback
 * time passes. StartEffect sets start, calls OnStartEffect and resets the clock. Update adds frame
 * time and runs at most one due queued event per frame. Once time reaches Duration, Update clears
 * start, and if Loop is not set it first calls OnEndEffect and the end event. Events queued with
 * AddEvent or AddActivateEvent are consumed in insertion order, each once. SetOnEndEvent records
 * the duration at the time it is called as the time passed to its callback.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;

public abstract class AbstractEffectEvent : MonoBehaviour
{
    #region EffectInfo

    private enum EventType
    {
        Normal,
        Activate,
    }

    /// <summary>
    /// Read-only record of one scheduled action. A Normal entry calls evt with trans and its own
    /// time. An Activate entry sets the active state of trans's GameObject to active.
    /// </summary>
    private struct EffectInfo
    {
        #region Variables

        public readonly float time;
        public readonly EffectEvent evt;
        public readonly Transform trans;
        public readonly bool active;
        public readonly EventType type;

        #endregion Variables

        #region Init/Save

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="event0">引数(Transform,float)のメソッドポインタ</param>
        /// <param name="trans0">メソッド呼び出し元の情報（引数のtransにはこれがはいる）</param>
        /// <param name="time0">呼び出し時間</param>
        public EffectInfo(EffectEvent event0, Transform trans0, float time0, bool active0, EventType type0)
        {
            evt = event0;
            trans = trans0;
            time = time0;
            active = active0;
            type = type0;
        }

        #endregion Init/Save

        #region Method

        public void Excute()
        {
            evt(trans, time);
        }

        public void SetActive()
        {
            trans.gameObject.SetActive(active);
        }

        #endregion Method
    }

    #endregion EffectInfo

    #region Variables

    private float time;
    private float duration;
    private bool loop;

    private List<EffectInfo> effects = new List<EffectInfo>();
    private Queue<EffectInfo> effectQueue = new Queue<EffectInfo>();
    /// <summary>
    /// Holds the default struct value until SetOnEndEvent is called. OnEndEffect0 skips the call
    /// while evt is null.
    /// </summary>
    private EffectInfo onEndEventInfo;

    protected bool start;    // エフェクト再生開始

    /// <summary>
    /// オブジェクトが有効になったときに、エフェクト再生を開始する
    /// </summary>
    public bool onStart;

    #endregion Variables

    #region Properties

    public float Duration
    {
        get { return duration; }
        set { duration = value; }
    }

    public bool Loop
    {
        get { return loop; }
    }

    #endregion Properties

    #region Init/Save

    void Start()
    {
        if (onStart)
        {
            StartEffect();
        }
    }

    /// <summary>
    /// The queue is not refilled here, so events consumed in an earlier run do not fire again.
    /// </summary>
    public void StartEffect()
    {
        start = true;
        OnStartEffect();
        Reset();
    }

    public void Init(float duration0, bool loop0)
    {
        duration = duration0;
        loop = loop0;
        Reset();
    }

    /// <summary>
    /// Empties only the effects list. Entries already in effectQueue remain.
    /// </summary>
    public void Clear()
    {
        effects.Clear();
    }

    /// <summary>
    /// Stops time from advancing, without calling OnEndEffect or the end event.
    /// </summary>
    public void Stop()
    {
        start = false;
        OnStop();
    }

    public void Reset()
    {
        time = 0.0f;
    }

    public void SetOnEndEvent(EffectEvent event0, Transform trans)
    {
        onEndEventInfo = new EffectInfo(event0, trans, duration, false, EventType.Normal);
    }

    public void AddEvent(EffectEvent event0, Transform trans, float time0)
    {
        effectQueue.Enqueue(new EffectInfo(event0, trans, time0, false, EventType.Normal));
        effects.Sort(CompareEventInfo);
    }

    public void AddActivateEvent(Transform trans, bool active, float time0)
    {
        effectQueue.Enqueue(new EffectInfo(null, trans, time0, active, EventType.Activate));
        effects.Sort(CompareEventInfo);
    }

    /// <summary>
    /// Handles at most one event per call, and only if the head of the queue is due. Several events
    /// that fall due within one frame fire on successive frames. An event behind a head that is not
    /// yet due waits.
    /// </summary>
    private void ExcuteEvent(float time0)
    {
        if (effectQueue.Count > 0)
        {
            if (effectQueue.Peek().time <= time0)
            {
                EffectInfo info = effectQueue.Dequeue();
                switch (info.type)
                {
                    case EventType.Normal:
                        info.Excute();
                        break;
                    case EventType.Activate:
                        info.SetActive();
                        break;
                }
            }
        }
    }

    private int CompareEventInfo(EffectInfo info0, EffectInfo info1)
    {
        return info0.time > info1.time ? 1 : -1;
    }

    #endregion Init/Save

    #region Update

    void Update()
    {
        if (!start)
        {
            return;
        }

        time += UnityEngine.Time.deltaTime;
        ExcuteEvent(time);
        // Example: with duration 2 and loop false, once time reaches 2, OnEndEffect and the end
        // event run and start is cleared. With loop true, start is still cleared and time is not
        // reset, so playback stops without the end handlers.
        if (time >= duration)
        {
            if (!loop)
            {
                // ループ中でなければ終了処理
                OnEndEffect0();
            }
            start = false;
        }
    }

    private void OnEndEffect0()
    {
        OnEndEffect();
        if (onEndEventInfo.evt != null)
        {
            onEndEventInfo.Excute();
        }
    }

    #endregion Update

    #region Abstract Methods

    /// <summary>
    /// エフェクトが停止した時に呼び出される
    /// </summary>
    public abstract void OnStop();

    /// <summary>
    /// エフェクトが開始されるときに呼び出される（エフェクト再生開）
    /// </summary>
    public abstract void OnStartEffect();

    /// <summary>
    /// 指定時間経過したときに呼び出される（エフェクト再生終了？）
    /// </summary>
    public abstract void OnEndEffect();

    #endregion Abstract Methods
}
