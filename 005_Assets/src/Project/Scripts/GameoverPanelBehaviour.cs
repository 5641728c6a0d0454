/*
 * Plays the game-over animation when the panel starts and waits for the clip plus one second. It
 * then deactivates the panel and asks UiGamePanelController to show the result; the other
 * overrides do nothing.
 */
using UnityEngine;
using System.Collections;

using common;
using common.util;

public class GameoverPanelBehaviour : BasePanel {
	public Animation showAnimation;
// Use this for initialization
	void Start () {
		StartCoroutine(DoShowAni());
	}
	public override void Init()
	{
		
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
	IEnumerator DoShowAni()
	{
		showAnimation.PlayEx();
		yield return new WaitForSeconds(showAnimation.clip.length+1.0f);
		this.gameObject.SetActive(false);
		UiGamePanelController.Instance.ShowGameResult();
	}
	
}
