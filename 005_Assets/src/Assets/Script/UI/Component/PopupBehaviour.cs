/*
 * Keeps every popup in one static queue, and only the head is shown. ShowMessage places a popup at
 * the head and shows it at once; EnqueueMessage appends it and shows it only if it is already
 * first. When the head finishes hiding it is removed and the next popup is shown; if none remain,
 * onStackEmpty runs a frame later as long as the queue is still empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupBehaviour : BasePanel
{
	public UISysFontLabel labelObj;
	public UISprite sprite;
	public Popup popup;
	
	private static LinkedList<PopupBehaviour> popupQueue = new LinkedList<PopupBehaviour>();
	
	public static Action onStackEmpty;
	
	public override void Init()
	{
	}
	
	#region For Popup Queue
	public static PopupBehaviour Peek()
	{
		if (popupQueue.Count > 0)
		{
			return popupQueue.First.Value;
		}
		
		return null;
	}
	
	/// <summary>
	/// The one- and two-argument forms make cancel hide this popup, and the close button gets no
	/// action.
	/// </summary>
	public void ShowMessage(string text)
	{
		ShowMessage(text, null, () => { HidePanel(); });
	}
	
	public void ShowMessage(string text, Action okFunc)
	{
		ShowMessage(text, okFunc, () => { HidePanel(); });
	}
	
	public void ShowMessage(string text, Action okFunc, Action cancelFunc)
	{
		AddMessage(text, false, okFunc, cancelFunc, null);
	}
	
	public void ShowMessage(string text, Action okFunc, Action cancelFunc, Action closeFunc)
	{
		AddMessage(text, false, okFunc, cancelFunc, closeFunc);
	}
	
	public void EnqueueMessage(string text)
	{
		EnqueueMessage(text, null, () => { HidePanel(); });
	}
	
	public void EnqueueMessage(string text, Action okFunc)
	{
		EnqueueMessage(text, okFunc, () => { HidePanel(); });
	}
	
	public void EnqueueMessage(string text, Action okFunc, Action cancelFunc)
	{
		AddMessage(text, true, okFunc, cancelFunc, null);
	}
	
	public void EnqueueMessage(string text, Action okFunc, Action cancelFunc, Action closeFunc)
	{
		AddMessage(text, true, okFunc, cancelFunc, closeFunc);
	}
	
	private void AddMessage(string text, bool enqueue, Action okFunc, Action cancelFunc, Action closeFunc)
	{
		if (labelObj != null)
		{
			labelObj.text = text;
		}
		
		popup[Popup.Button.Ok] = okFunc;
		popup[Popup.Button.Cancel] = cancelFunc;
		popup[Popup.Button.Close] = closeFunc;
		
		if (enqueue)
		{
			EnqueuePanel();
		}
		else
		{
			InsertIntoHead();
		}
	}
	
	/// <summary>
	/// Removing first means a popup already queued moves to the front instead of being listed
	/// twice, and it is shown over the previous head.
	/// </summary>
	public void InsertIntoHead()
	{
		popupQueue.Remove(this);
		popupQueue.AddFirst(this);
		ShowPanel();
	}
	
	public void InsertAfterHead()
	{
		// Places this popup second, behind the one on screen, without showing it; if it is already
		// queued or the queue is empty, EnqueuePanel handles it instead.
		if (!popupQueue.Contains(this) && popupQueue.Count > 0)
		{
			popupQueue.AddAfter(popupQueue.First, this);
		}
		else
		{
			EnqueuePanel();
		}
	}
	
	public void EnqueuePanel()
	{
		if (!popupQueue.Contains(this))
		{
			popupQueue.AddLast(this);
		}
		
		if (popupQueue.First.Value == this)
		{
			ShowPanel();
		}
	}
	#endregion
	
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
		if (popupQueue.Count > 0 && popupQueue.First.Value == this)
		{
			popupQueue.RemoveFirst();
			if (popupQueue.Count > 0)
			{
				PopupBehaviour next = popupQueue.First.Value;
				next.ShowPanel();
			}
			else if (onStackEmpty != null)
			{
				StartCoroutine(CallEnd());
			}
		}
	}
	
	private IEnumerator CallEnd()
	{
		// Waiting a frame lets a popup queued during the hide be shown instead of onStackEmpty
		// firing.
		yield return null;
		
		if (popupQueue.Count == 0)
		{
			onStackEmpty();
		}
	}
}
