// Stand-in for NGUI: UITweener (2.x), the base of the Tween* components: moves a factor from 0 to 1 over duration
// on the engine's frames (unscaled time, as NGUI ignores the time scale), applies it, and when done calls
// onFinished and sends callWhenFinished to eventReceiver.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public OnFinished onFinished;

	float mFactor;
	float mDirection = 1f;

	void Update()
	{
		mFactor += (duration > 0f ? mDirection / duration : 1000f * mDirection) * Time.unscaledDeltaTime;

		if (style == Style.Loop)
		{
			if (mFactor > 1f)
			{
				mFactor -= Mathf.Floor(mFactor);
			}
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mDirection = -mDirection;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mDirection = -mDirection;
			}
		}

		if (style == Style.Once && mFactor >= 1f)
		{
			mFactor = 1f;
			Sample(1f, true);
			enabled = false;
			if (onFinished != null)
			{
				onFinished(this);
			}
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			{
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	// Back to the start: the value is set to `from`.
	public void Reset()
	{
		mFactor = 0f;
		mDirection = 1f;
		Sample(0f, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(factor, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Gets or adds the tween on go and starts it from the beginning, once, without callbacks.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		UITweener tw = comp;
		tw.mFactor = 0f;
		tw.mDirection = 1f;
		tw.duration = duration;
		tw.style = Style.Once;
		tw.eventReceiver = null;
		tw.callWhenFinished = null;
		tw.onFinished = null;
		tw.enabled = true;
		return comp;
	}
}
