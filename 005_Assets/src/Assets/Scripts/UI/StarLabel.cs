using UnityEngine;

public class StarLabel : MonoBehaviour {
	private tk2dTextMesh uiLabel;
	
	// Use this for initialization
	void Start () {
			// SetLabelText needs this lookup done first.
			uiLabel = GetComponent<tk2dTextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SetLabelText(string str){
		uiLabel.text = str;
		// Commit pushes the new text into the tk2d mesh.
		uiLabel.Commit();
	}
}
