/*
 * Fades this object's sprite in, holds it, then fades it out. FandeInOutStar moves the object to
 * (0,0,-15) and starts two coroutines. FadeAction steps alpha every 0.016 s, up by 0.1 while state
 * is 0 and down while state is 1. FadeChangeTime switches state to 1 after the given time, 0.5 s
 * by default.
 */
using UnityEngine;
using System.Collections;
using common.util;

public class FadeInOut : MonoBehaviour {
   
	public int state;
	bool StartCheck;
    protected Transform t;
	private Vector3 tempVector;
	private GameInfo gameInfo;
	private Color color;
	private float addFadeIn;
	private tk2dSprite Tk2sprite;
	void OnEnable()
	{
		Singleton<FadeInOut>.OnEnable(this);
	}
	void OnDisable()
	{
		Singleton<FadeInOut>.OnDisable(this);
	}
	public static FadeInOut Instance {
		get {
			return Singleton<FadeInOut>.Instance;
		}
	}
	
	void Start () 
	{
		state = 0;
		t =gameObject.transform;
		gameInfo = GameInfo.GetInstance();
		addFadeIn = 0.1f;
		Tk2sprite = gameObject.GetComponent<tk2dSprite>();
		color = Tk2sprite.color;
		// Starts fully transparent so the first fade begins from alpha 0.
		color.a =0;
		Tk2sprite.color = color;
 	}
	public void FandeInOutStar(float time)
	{
		tempVector = Vector3.zero;
		tempVector.z = -15;
		t.position = tempVector;
		StartCheck = true;
		StartCoroutine(FadeAction());
		StartCoroutine(FadeChangeTime(time));
	}
	
	public void FandeInOutStar()
	{
		tempVector = Vector3.zero;
		tempVector.z = -15;
		t.position = tempVector;
		StartCheck = true;
		StartCoroutine(FadeAction());
		StartCoroutine(FadeChangeTime(0.5f));
	}
    protected IEnumerator FadeAction()
    {

		while(StartCheck)
		{     yield return new WaitForSeconds(0.016f);
		    if (state == 0)
			{
				color = Tk2sprite.color;
				color.a += addFadeIn;
				if (color.a >= 1)
				{
					color.a = 1;
				}
				Tk2sprite.color = color;
			}
			else if (state == 1)
			{
				color = Tk2sprite.color;
				color.a -= addFadeIn;
				// At alpha 0 the loop resets state to 0 and stops, so the next call fades in
				// again. From full alpha, ten steps of 0.1 take about 0.16 s.
				if (color.a <= 0)
				{
					color.a = 0;
					state = 0;
					StartCheck = false;
					Tk2sprite.color = color;
					yield break ;
				}
				Tk2sprite.color = color;
			}
		}
    }
	protected IEnumerator FadeChangeTime(float time)
    {
		while(true)
		{
			time -= Time.deltaTime;
			if( time < 0 )
			{
				state = 1;
				yield break ;
			}
			yield return null;
		}
    }
}
