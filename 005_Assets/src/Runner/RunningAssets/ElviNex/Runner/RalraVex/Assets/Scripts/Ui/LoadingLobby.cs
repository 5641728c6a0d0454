using UnityEngine;

/// <summary>
/// Loading lobby.
/// </summary>
public class LoadingLobby : MonoBehaviour
{
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		// A LoadGameLevel component is needed on the same GameObject. Loading starts on the first
		// frame.
		this.GetComponent<LoadGameLevel>().LoadScene();
	}
}
