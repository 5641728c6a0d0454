/*
 * Lays a row of transforms out in horizontal slots around one selected item and animates the
 * selection stepping left or right. Init attaches or reuses an ItemFlowEffect and ScaleEffect on
 * each item and stores them with a selected flag in coverFlowMap. FlowTo gives every item new y, z
 * and scale targets from its distance to the selection and then starts its flow. Each flow
 * effect's onEnd calls OnFlowEnd, which waits until no flow is running, then sets the selected
 * item's z to -1 and raises onSelectEnd.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class CoverFlow : MonoBehaviour {
	/// <summary>
	/// Keyed by item transform; Add throws on a duplicate key, so the transforms passed to Init
	/// must be distinct.
	/// </summary>
	private Dictionary<Transform, CoverFlowInfo> coverFlowMap = new Dictionary<Transform, CoverFlowInfo>();
	/// <summary>
	/// Pending step count read by OnFlowEnd: below zero it steps right and counts up, above zero it
	/// steps left and counts down, one step per completed round of flows.
	/// </summary>
	private int flowCount = 0;

	private class CoverFlowInfo {
		public ItemFlowEffect flowEffect;
		public ScaleEffect scaleEffect;
		public bool selected = false;
		public CoverFlowInfo(ItemFlowEffect flowEffect0 , ScaleEffect scaleEffect0 , bool sel) {
			flowEffect = flowEffect0;
			scaleEffect = scaleEffect0;
			selected = sel;
		}
		public void Select(bool sel) {
			selected = sel;
		}
	}
	
	public List<Transform> items;
	public float width;
	public float padding;
	public float y;
	public iTween.EaseType flowEaseType = iTween.EaseType.linear;
	public iTween.EaseType scaleEaseType = iTween.EaseType.linear;
	public Vector3 endScale = Vector3.one;
	public float duration = 1f;
	
	public Action<GameObject> onSelectEnd;
	
	/// <summary>
	/// Effects get their duration, distance and easing before their Init calls; flowDistance equals
	/// width, so one flow moves an item exactly one slot.
	/// </summary>
	public void Init(Transform[] objs , int selIndex) {
		coverFlowMap.Clear();
		items = new List<Transform>(objs);
		foreach(Transform c in items) {
			GameObject cObj = c.gameObject;
			ItemFlowEffect flowEffect = cObj.GetComponent<ItemFlowEffect>();
			if(flowEffect == null) {
				flowEffect = cObj.AddComponent<ItemFlowEffect>();			
			}
			ScaleEffect scaleEffect = cObj.GetComponent<ScaleEffect>();
			if(scaleEffect == null) {
				scaleEffect = cObj.AddComponent<ScaleEffect>();
			}
			flowEffect.duration = duration;
			flowEffect.flowDistance = width;
			flowEffect.easeType = flowEaseType;
			flowEffect.Init();

			scaleEffect.duration = duration;
			scaleEffect.easeType = scaleEaseType;
			scaleEffect.Init();

			coverFlowMap.Add(c , new CoverFlowInfo(flowEffect , scaleEffect , false));
			flowEffect.onEnd = OnFlowEnd;
		}
		SetPosition(selIndex);
		Select(selIndex);
	}
	
	private int GetSelectedIndex() {
		int i = 0;
		foreach(CoverFlowInfo info in coverFlowMap.Values) {
			if(info.selected) return i;
			i++;
		}
		return 0;
	}
	
	/// <summary>
	/// Each item sits at x = (i - selected) * width + padding; with selected 2, width 3 and padding
	/// 0.5, item 0 lands at -5.5 and item 3 at 3.5, and z is always 0 here.
	/// </summary>
	private void SetPosition(int selected) {
		int slotOffset = -selected;
		for(int i = 0 ; i < items.Count ; i++) {
			Transform item = items[i];
			Vector3 pos = Vector3.right * slotOffset * width + Vector3.right* padding;
			if (i == selected) {
				pos.y = y;
			} else {
				pos.y = 0;
			}
			item.localPosition = pos;
			slotOffset++;
		}
	}
	
	private void OnFlowEnd(Transform t) {
		if(IsAnimating()) return;
		if(flowCount < 0) {
			flowCount++;
			FlowToRight();
		}
		else if(flowCount > 0) {
			flowCount--;
			FlowToLeft();
		}
		// Runs on the same pass even when a step was just started above.
		int selIndex = GetSelectedIndex();
		Transform tf = items[selIndex].transform;
		Vector3 localPos = tf.localPosition;
		localPos.z = -1f;
		tf.localPosition = localPos;
		if(onSelectEnd != null)
			onSelectEnd(items[selIndex].gameObject);
	}
	
	public bool IsAnimating() {
		
		foreach(CoverFlowInfo info in coverFlowMap.Values) {
			if(info.flowEffect.Enable) return true;
		}
		return false;
	}
	
	private void OnSelect(ScaleEffect se , CoverFlowInfo info) {
		se.beginRatio = se.transform.localScale;
		se.endRatio = Vector3.one;
		se.Scale();
		
		info.selected = true;
		info.flowEffect.z = -1f;
		info.flowEffect.y = y;
	}
	
	/// <summary>
	/// Scale shrinks by endScale once per step of distance, so endScale (0.8, 0.8, 1) at step 2
	/// gives (0.64, 0.64, 1), and a z target of 2 pushes the item back.
	/// </summary>
	private void OnDeselect(ScaleEffect se , CoverFlowInfo info , int step) {
		se.beginRatio = se.transform.localScale;
		se.endRatio = Vector3.one;
		for(int i = 0 ; i < step ; i++) {
			se.endRatio = Vector3.Scale(se.endRatio , endScale);
		}
		info.flowEffect.z = step;
		info.flowEffect.y = 0;
		info.selected = false;
		se.Scale();
	}
	
	private int GetMiddle() {
		return (items.Count / 2) -1;
	}
	
	/// <summary>
	/// Returns the neighbour of the first selected item, +1 for Left and -1 for Right, after
	/// clearing its flag; returns -1 when none is selected.
	/// </summary>
	private int GetNextSelect(FlowDir dir) {
		bool isSel = false;
		int selIndex = -1;
		for(int i = 0 ; i < items.Count ; i++) {
			CoverFlowInfo info = coverFlowMap[items[i]];
			info.flowEffect.z = 0;
			if(!isSel && info.selected) {
				isSel = true;
				selIndex = dir == FlowDir.Left ? i + 1 : i - 1;
				info.selected = false;
			}
		}
		return selIndex;
	}
	
	private void FlowTo(int selectedIndex , FlowDir dir) {
		
		for(int i = 0 ; i < items.Count ; i++) {
			CoverFlowInfo info = coverFlowMap[items[i]];
			Select0(selectedIndex , info , i);
			info.flowEffect.Flow(dir);
		}
	}
	
	public void FlowToLeft() {
		// FlowDir.Left slides items left and selects the item to the right; when the last item is
		// selected there is none.
		if(coverFlowMap[items[items.Count- 1]].selected) return;
		int selIndex = GetNextSelect(FlowDir.Left);
		FlowTo(selIndex , FlowDir.Left);
	}
	
	public void FlowToRight() {
		if(coverFlowMap[items[0]].selected) return;
		int selIndex = GetNextSelect(FlowDir.Right);
		FlowTo(selIndex , FlowDir.Right);
	}
	
	private FlowDir GetFlowDir(int index) {
		int offset = index - GetSelectedIndex();
		if(offset > 0) {
			return FlowDir.Left;
		}
		else if(offset < 0) {
			return FlowDir.Right;
		}
		return FlowDir.None;
	}
	
	public void Select(int index) {
		if(index < 0 || index > items.Count -1) return;
		FlowTo(index , FlowDir.None);
	}
	
	private void Select0(int selectedIndex , CoverFlowInfo info , int itemIndex) {
		ScaleEffect se = info.scaleEffect;
		info.flowEffect.z = 0;
		if(selectedIndex == itemIndex) {
			OnSelect(se , info);
		}
		else {
			OnDeselect(se , info , System.Math.Abs(selectedIndex - itemIndex));
		}
	}
}
