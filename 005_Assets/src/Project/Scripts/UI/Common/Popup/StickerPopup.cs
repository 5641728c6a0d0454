/*
 * Plays one of two sticker animations and then runs a callback. StartSticker shows the first
 * sticker for type 0 and the second for any other type. It plays that sticker's animation and
 * starts a coroutine that waits the clip length plus 0.1 seconds before calling EndSticker.
 * EndSticker hides the panel and invokes the stored callback.
 */
using System.Collections;
using UnityEngine;

public class StickerPopup : BasePanel
{
	public delegate void onComplete();

	public onComplete preCallBack;

	public onComplete callBack;

	public GameObject staicker_0;

	public GameObject staicker_1;

	private Transform handle;

	private Animation stickerAnimation;

	public override void Init()
	{
		handle = base.transform.FindChild("Handle");
		staicker_0 = handle.FindChild("NewPartyStartSticker").gameObject;
		staicker_1 = handle.FindChild("PartyJoinSticker").gameObject;
		callBack = null;
		preCallBack = null;
	}

	public void StartSticker(onComplete _callback, int _type)
	{
		SetVisible(true);
		callBack = _callback;
		staicker_0.SetActive(_type == 0);
		staicker_1.SetActive(_type != 0);
		if (_type == 0)
		{
			stickerAnimation = staicker_0.animation;
		}
		else
		{
			stickerAnimation = staicker_1.animation;
		}
		stickerAnimation.PlayEx();
		StartCoroutine(CheckAniPlaying());
	}

	private IEnumerator CheckAniPlaying()
	{
		yield return new WaitForSeconds(stickerAnimation.clip.length + 0.1f);
		EndSticker();
	}

	private void EndSticker()
	{
		// Skipped when the component is disabled, so the callback does not run.
		if (!base.enabled)
		{
			return;
		}
		// The snapshot detects whether the callback started a new sticker and replaced callBack.
		// If it did not, both fields are cleared; if it did, the new callback is kept for the next
		// EndSticker.
		preCallBack = callBack;
		SetVisible(false);
		if (callBack != null)
		{
			callBack();
		}
		if (preCallBack == callBack)
		{
			callBack = null;
			preCallBack = null;
		}
		else
		{
			preCallBack = callBack;
		}
	}

	protected override void OnShowBegin()
	{
	}

	protected override void OnShowEnd()
	{
	}

	protected override void OnHideBegin()
	{
	}

	protected override void OnHideEnd()
	{
	}
}
