/*
 * Base class for effects that drive a value from 0 to 1 over duration seconds along an iTween
 * easing curve. Init looks up the easing function, sets speed to 1/duration and calls the
 * subclass's Initialize. Update then advances time, passes the eased value to Action each frame,
 * and calls onEnd once when time reaches 1. The base class only ever clears enable and never sets
 * it or resets time; subclasses must do both.
 */
using UnityEngine;
using System;

public abstract class AbstractEffect : CachedBehaviour
{
    #region Constants

    public const float TOTAL = 1.0f;

    #endregion Constants

    #region Variables

    public iTween.EaseType easeType = iTween.EaseType.linear;
    public float duration = TOTAL;
    public Action<Transform> onEnd;
    public bool initOnStart;
    protected iTween.EasingFunction func;
    protected bool enable;
    protected float speed;
    protected float time;
    #endregion Variables

    #region Properties

    public bool Enable
    {
        get { return enable; }
    }

    #endregion Properties

    #region Init/Save

    void Start()
    {
        if (initOnStart)
        {
            Init();
        }
    }

    public void Init()
    {
        func = iTween.GetEasingFunction(easeType);
        // Example: duration 0.5 gives speed 2, so time reaches 1 after half a second of frames.
        speed = 1.0f / duration;

        Initialize();
    }

    #endregion Init/Save

    #region Update

    void Update()
    {
        if (!enable)
        {
            return;
        }

        if (time < TOTAL)
        {
            time += Time.deltaTime * speed;
            // time is clamped to 1 and enable cleared before Action runs. So the last frame passes
            // the curve's end value, and onEnd fires once.
            if (time >= TOTAL)
            {
                time = TOTAL;
                enable = false;
            }
            // The easing function maps time from 0 to 1 onto the curve's value between 0 and
            // TOTAL.
            float interp = func(0, TOTAL, time);
            Action(interp);

            if (!enable && onEnd != null)
            {
                onEnd(transform);
            }
        }
    }

    protected abstract void Initialize();

    protected abstract void Action(float interp);

    #endregion Update
}
