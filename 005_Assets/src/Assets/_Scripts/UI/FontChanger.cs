using UnityEngine;

// The labels of one language (lang) made with that language's font: Commit shows them in place of the default
// ones, Revert shows the default ones again.
public class FontChanger : MonoBehaviour {
	public SystemLanguage lang;
	public GameObject[] labels = new GameObject[0];
	public GameObject[] defaultLabels = new GameObject[0];

	public void Commit() {
		Show(true);
	}

	public void Revert() {
		Show(false);
	}

	private void Show(bool changed) {
		foreach (GameObject go in labels)
			go.SetActive(changed);
		foreach (GameObject go in defaultLabels)
			go.SetActive(!changed);
	}
}
