/*
 * Base for candies thrown in bonus time. Throw plays one of four rolling animations at random and
 * sets candyAniPlay for subclasses to check. FadeOut arms a timer that Update counts down by
 * deltaTime, and the candy goes back to the pool when the timer reaches zero.
 */
using UnityEngine;
using System;
using LitJson;

public class BaseCandy : ItemObj
{	
	protected bool candyAniPlay;
	
	public Animation anim;
	
    protected Player player;
	public static GameSoundBehaviour gameSound;

	public GameObject Ani2d;
	protected tk2dSprite Sprite;
	
	protected Color color;
	
	private float fadeOut;

	public static readonly string[] ROLLING_ANIM = new string[] {"BonusTimeCandy_1","BonusTimeCandy_2","BonusTimeCandy_3","BonusTimeCandy_4"};
	
	public override void Init ()
	{
		base.Init	();
        player = gameInfo.player;
		
		Sprite = Ani2d.GetComponent<tk2dSprite>();
		
		// The sound instance is static, so the first candy to run Init fills it for all the
		// others.
		if( gameSound == null )
		{
			gameSound = GameSoundBehaviour.Instance;
		}

		// -1 means no fade is pending, and Update returns early while the timer is at or below
		// zero.
		fadeOut = -1f;
	}
	
	public void FadeOut( float time )
	{
		fadeOut = time;
	}
	
	public virtual void Throw()
	{
		anim.PlayEx (ROLLING_ANIM[UnityEngine.Random.Range (0,ROLLING_ANIM.Length)]);
		candyAniPlay = true;
	}

	private void Update()
	{
		if( fadeOut <= 0f )
		{
			return;
		}
		
		fadeOut -= Time.deltaTime;
		
		if( fadeOut <= 0f )
		{
			ActiveFalse();
		}
	}
	
	public override void ActiveFalse ()
	{
		base.ActiveFalse ();
	}
}
