using UnityEngine;

public class EarthSpin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 1 degree per frame, not per second, so the spin speed follows the frame rate.
		this.transform.Rotate (Vector3.up *-1);
	}
}
