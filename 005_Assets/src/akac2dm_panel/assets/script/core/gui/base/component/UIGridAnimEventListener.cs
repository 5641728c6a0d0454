/*
 * Adds per-row begin and end notices to the animation-end callback for grids.
 */
using UnityEngine;

public interface UIGridAnimEventListener : UIAnimEventListener {
	void OnRowAnimBegin(int row);
	void OnRowAnimEnd(int row);
}
