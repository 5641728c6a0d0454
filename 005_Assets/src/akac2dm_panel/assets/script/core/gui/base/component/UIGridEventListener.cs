/*
 * Grid callbacks for a selected row and for a changed model.
 */
using UnityEngine;

public interface UIGridEventListener {
	void OnRowSelected(int row);
	void OnModelChanged();
}
