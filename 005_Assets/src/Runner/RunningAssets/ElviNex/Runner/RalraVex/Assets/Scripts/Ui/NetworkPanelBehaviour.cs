using UnityEngine;
using common.util;

// The "communicating..." indicator: its spinner child is shown from StartNetwork to EndOfNetwork.
public class NetworkPanelBehaviour : MonoBehaviour {
	public static NetworkPanelBehaviour Instance {
		get { return Singleton<NetworkPanelBehaviour>.Instance; }
	}

	public GameObject spinner;

	void OnEnable() {
		Singleton<NetworkPanelBehaviour>.OnEnable(this);
	}

	void OnDisable() {
		Singleton<NetworkPanelBehaviour>.OnDisable(this);
	}

	public static void StartNetwork() {
		if (Instance != null)
			Instance.SetVisible(true);
	}

	public static void EndOfNetwork() {
		if (Instance != null)
			Instance.EndOfNetwork(false);
	}

	// visible: whether the spinner stays (another request follows)
	public void EndOfNetwork(bool visible) {
		SetVisible(visible);
	}

	private void SetVisible(bool visible) {
		if (spinner != null)
			spinner.SetActive(visible);
	}
}
