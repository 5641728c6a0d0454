using UnityEngine;

public class Tutorial_Ok : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Ok()
	{
		// Loads the "Lobby" scene by name, so it must be in the build's scene list. This path does
		// not pass through the LoadingLobby scene that the skip button uses.
		Application.LoadLevel("Lobby");
	}
}
