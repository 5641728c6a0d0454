/*
 * Shows queued promotion images one at a time. Set sorts the list, shows the first image and asks
 * the patcher to fetch the rest ahead of time. Each close click calls Next, which shows the next
 * image after a short hidden delay. When the queue is empty, Next hides the panel and runs the
 * close callback. The toggle state goes out, inverted, with the current promotion through
 * onActivePromotion.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Runtime.CompilerServices;

public class PromotionPopup : PopupBehaviour, PatchListener, TexListener
{
    public UITexture promotionUrl;
    public GameObject body;
    public UIToggle toggle;

    /// <summary>
    /// Static, so once any popup's Set has run it stays true for every instance.
    /// </summary>
    public static bool showed = false;

    public Action<LinePartyPromotion.PromotionInfo,bool> onActivePromotion;
    public Action onCloseAction;

    private LinePartyPromotion.PromotionInfo currentPromotion;
    private List<LinePartyPromotion.PromotionInfo> promotionList = new List<LinePartyPromotion.PromotionInfo>();
	
	private readonly float defaultY = -12;
	private readonly float viewHeight = 210;

	public void Set (List<LinePartyPromotion.PromotionInfo> promotions, Action<LinePartyPromotion.PromotionInfo, bool> onActivePromotion, Action onClose0) {
		this.onActivePromotion = onActivePromotion;
		onCloseAction = onClose0;
        showed = true;
        currentPromotion = null;
        // Adds to anything already queued rather than replacing it.
        promotionList.AddRange(promotions);
        promotionList.Sort(ComparePromotion);
        SetImage();
        PreLoad();
	}

    private bool SetImage()
    {
        // Takes only the first entry: it becomes current, is removed, and the method returns at
        // once, so the enumerator never moves on after the removal. An empty queue returns false.
        foreach (LinePartyPromotion.PromotionInfo promotionInfo in promotionList)
        {
            currentPromotion = promotionInfo;
            toggle.isChecked = false;
            PatchManager.GetInstance().patcher.LoadTexture(promotionInfo.id, string.Empty, promotionUrl, false, false, this);
            promotionList.Remove(promotionInfo);
            // Kept hidden until OnTextureLoaded sets the size and turns it back on.
            promotionUrl.enabled = false;
            return true;
        }

        return false;
    }

    private void PreLoad()
    {
        foreach (LinePartyPromotion.PromotionInfo promotionInfo in promotionList)
        {
            PatchManager.GetInstance().patcher.GetFile(promotionInfo.id, string.Empty, this);
        }
    }

	int ComparePromotion (LinePartyPromotion.PromotionInfo p1, LinePartyPromotion.PromotionInfo p2) {
		// A larger exposureIdx sorts first: for 2 against 5 the difference is negative, 1 is
		// returned and 5 goes ahead. Equal values return -1.
		return ((p1.exposureIdx - p2.exposureIdx) < 0) ? 1 : -1;
	}

	IEnumerator DelayedShow (float delay) {
		body.SetActive (false);
		yield return new WaitForSeconds(delay);
		body.SetActive (true);
	}
	
	public void OnTextureLoaded(UITexture tex, int width, int height) {
        if (tex != null && promotionUrl != null)
        {
            promotionUrl.enabled = true;
            Transform tranform = promotionUrl.transform;
            Vector3 scale = tranform.localScale;
            scale.x = width;
            scale.y = height;
            tranform.localScale = scale;
            Vector3 position = tranform.localPosition;
            // For height 100 the result is 12 - 50 + 210 = 172, which puts a centred image's top
            // edge at 222.
            position.y = -defaultY; //기본위치
            position.y -= (height / 2f); //이미지 기본위치가 중앙이라가정
            position.y += viewHeight; //viewHeight만큼 위로
            tranform.localPosition = position;
        }
        else
        {
            //지울 암것도 없소
        }
    }
	
	/// <summary>
	/// Sends the inverted toggle state, so an unchecked box reports true.
	/// </summary>
	void OnActivate(bool checked0) {
	
		if(onActivePromotion != null) 
            onActivePromotion(currentPromotion, !checked0);
	}

	public void OnPatchComplete(RalraVex.PatchInfo p, WWW www) {
	}

	public void OnPatchProgress(string url, string localPath, WWW www) {
	}

	void Next() {
        bool hasNext = SetImage();

        if (hasNext)
        {
            this.StartCoroutine(this.DelayedShow(0.25f));
        }
        else
        {
            HidePanel();
            // Called without a null check, so Set must have been given a close callback.
            onCloseAction();
        }
	}

	void OnClickClose() {
		Next ();
	}
}
