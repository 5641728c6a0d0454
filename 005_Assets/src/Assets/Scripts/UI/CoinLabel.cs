/*
 * Sets and commits the text of this object's tk2dTextMesh when SetLabelText is called.
 */
using UnityEngine;

public class CoinLabel : MonoBehaviour {
	private tk2dTextMesh uiLabel;

	void Start () {
		uiLabel = GetComponent<tk2dTextMesh>();
	}
	
	void Update () {
	
	}
	
	public void SetLabelText(string str){
		uiLabel.text = str;
		uiLabel.Commit();
	}
}
