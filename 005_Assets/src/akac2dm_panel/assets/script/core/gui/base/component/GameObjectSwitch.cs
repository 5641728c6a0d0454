using UnityEngine;

// An on/off switch of objects: when on, the `on` objects are shown and the `off` ones hidden; when off, the
// other way round (e.g. a check box, a selected frame, a thumbnail holding a UITexture).
public class GameObjectSwitch : MonoBehaviour {
	public GameObject[] on = new GameObject[0];
	public GameObject[] off = new GameObject[0];
	public bool isOn;

	public void Set(bool isOn) {
		this.isOn = isOn;
		foreach (GameObject go in on)
			go.SetActive(isOn);
		foreach (GameObject go in off)
			go.SetActive(!isOn);
	}

	public bool IsOn() {
		return isOn;
	}

	public void Toggle() {
		Set(!isOn);
	}
}
