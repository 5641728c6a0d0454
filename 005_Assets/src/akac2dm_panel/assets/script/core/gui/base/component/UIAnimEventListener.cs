/*
 * Callback raised when a UI animation ends.
 */
using UnityEngine;

public interface UIAnimEventListener {
	void OnAnimEnd();
}
