/*
 * Big coin used in bonus time. Throw plays one of four rolling animations at random, and
 * OnRemoveObject, run each FixedUpdate, recycles the coin once that animation has stopped. ReStart
 * clears the flag, so a reused coin waits for a new Throw.
 */
using UnityEngine;
using System;
using LitJson;

public class BigBaseCoin : BaseObject
{
	public GameObject Ani2d;
	public Animation anim;
	
	protected bool Aniplay;
	
	public static readonly string[] ROLLING_ANIM = new string[] {"BonusTimeCandy_1","BonusTimeCandy_2","BonusTimeCandy_3","BonusTimeCandy_4"};
	
    public override void OnRemoveObject()
    {
		base.OnRemoveObject ();
		
		if(Aniplay && !anim.isPlaying)
		{
			Aniplay = false;
			ActiveFalse ();
		}
	}

	public override void Init ()
	{
		base.Init ();
		Aniplay = false;
	}
	
	public override void ReStart ()
	{
		Aniplay = false;
	}
	
	public virtual void Throw()
	{
		anim.PlayEx (ROLLING_ANIM[UnityEngine.Random.Range (0,ROLLING_ANIM.Length)]);
		Aniplay = true;
	}
}
