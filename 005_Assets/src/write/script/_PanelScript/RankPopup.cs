/*
 * Popup comparing the ranker above and the ranker below. Set must be called before the popup is
 * enabled, because OnEnable builds the cells, the gap message and the animations from the stored
 * data. When time scale is 0, the animations are advanced by hand each Update using real time.
 */
using UnityEngine;

public class RankPopup : PopupBehaviour
{
	public UserRankingCell upRanker;
	public UserRankingCell downRanker;
	public UISysFontLabel message;
	
	RankingData upData;
	RankingData downData;
	
	AnimationState downRankerState;
	AnimationState upRankerState;
	float lastRealTime;
	bool isPlayOnPause;

	public void Set(RankingData upData, RankingData downData)
	{
		this.upData = upData;
		this.downData = downData;
	}
	
	protected override void OnShowBegin()
	{
		SoundResManager.Instance.Play(GameDefine.GameSound.ui_change);
	}
	
	void OnEnable()
	{
		if (upData != null)
		{
			upRanker.SetCell(upData, null);
		}
		else
		{
			upRanker.gameObject.SetActive(false);
		}
		
		if (downData != null)
		{	
			downRanker.SetCell(downData, null);
		}
		else
		{
			downRanker.gameObject.SetActive(false);
		}
		
		if (upData != null && downData != null)
		{
			// The gap is the lower rank minus the upper rank, so ranks 2 and 5 give 3.
			int diff = downData.rank - upData.rank;
			message.text = MessagePool.Get("1066", diff, diff);
		}

		upRanker.animation.PlayEx();
		downRanker.animation.PlayEx();
		
		InitAnimOnPuase();
	}

	void InitAnimOnPuase()
	{
		// 팝업시 로비의 Time Scale 이 0이므로, Animation 대신 수동 업데이트를 한다.
		isPlayOnPause = (Time.timeScale == 0f);

		// Animation states and the real-time start are captured only when time is frozen.
		if (isPlayOnPause)
		{
			upRankerState = upRanker.animation[upRanker.animation.clip.name];
			downRankerState = downRanker.animation[downRanker.animation.clip.name];
			lastRealTime = Time.realtimeSinceStartup;		
		}
	}

	void PlayOnPause0(Animation anim, ref AnimationState animState)
	{
		// State time advances by the real seconds since the last step, and Sample applies the
		// pose.
		float dt = Time.realtimeSinceStartup - lastRealTime;
		
		animState.time += dt;
		anim.Sample();
	}
	
	void PlayOnPause()
	{
		if (isPlayOnPause)
		{
			PlayOnPause0(upRanker.animation, ref upRankerState);
			PlayOnPause0(downRanker.animation, ref downRankerState);
				
			lastRealTime = Time.realtimeSinceStartup;
			
			// Manual playback stops once both clips reach their end.
			if ((upRankerState.normalizedTime >= 1f) && (downRankerState.normalizedTime >= 1f))
			{
				isPlayOnPause = false;
			}
		}
	}
	
	void Update()
	{
		PlayOnPause();
	}
}
