/*
 * Animates a transform's local scale from begin to end through an iTween easing function, timed
 * with realtimeSinceStartup so Time.timeScale does not affect it. Enabling the component calls
 * Begin, which resets progress, derives the speed and records the start time; Update then advances
 * progress from 0 to 1 and applies loopType, stopping and messaging listener when there is no
 * loop.
 */
using UnityEngine;

public class iTweenScale : MonoBehaviour
{
	public Transform target;
	public Vector3 begin = Vector3.one;
	public Vector3 end = Vector3.one;
	public float duration = 0.3f;
	public iTween.EaseType easeType = iTween.EaseType.easeInSine;
	public iTween.LoopType loopType;
	public GameObject listener;
	public string functionName = "OnScaleEnd";
	
	private float time = 1f;
	private float dir = 1f;
	private iTween.EasingFunction func;
	private float speed;
	private float realtime;

    void OnEnable()
    {
        if (target == null)
        {
            target = transform;
        }

        Begin();
    }
	
	public void SetEnabled(bool enable)
	{
		if(enable)
			Begin();
		else
			End();
	}
	
	public void Begin()
	{
		time = 0f;
		speed = 1f / duration;
		func = iTween.GetEasingFunction(easeType);
		realtime = Time.realtimeSinceStartup;
		enabled = true;
	}
	
	public void End()
	{
		enabled = false;
	}
	
	void Update()
	{
		float currtime = realtime;
		realtime = Time.realtimeSinceStartup;
		
		// Progress grows by elapsed real seconds times speed: with duration 0.3, speed is about
		// 3.33, so a 0.1 s frame adds about 0.33.
		time += dir * (realtime - currtime) * speed;
		if(time > 1f)
		{
			if(loopType == iTween.LoopType.none)
			{
				time = 1f;
			    enabled = false;
				
				if(listener != null)
					listener.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
			}
			else if(loopType == iTween.LoopType.loop)
			{
				time = 0f;
			}
			else if(loopType == iTween.LoopType.pingPong)
			{
				// pingPong reverses direction at the end, and the branch below flips it forward
				// again at zero.
				dir = -1;
				time = 1f;
			}
		}
		else if(time < 0f && loopType == iTween.LoopType.pingPong)
		{
			dir = 1f;
			time = 0f;
		}
		
		Vector3 fv = new Vector3(func(begin.x, end.x, time), func(begin.y, end.y, time), func(begin.z, end.z, time));
		target.localScale = fv;
	}
}
