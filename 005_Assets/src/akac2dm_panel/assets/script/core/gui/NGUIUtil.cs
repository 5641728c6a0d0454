using UnityEngine;

public static class NGUIUtil {
	// Makes NGUI lay out again the widgets under t (a label whose text has changed, a grid whose cells have):
	// turns the object off and on again
	public static void Reposition(Transform t) {
		GameObject go = t.gameObject;
		if (go.activeSelf) {
			go.SetActive(false);
			go.SetActive(true);
		}
	}
}
