/*
 * On click, hides itself and the two objects passed to SetGameObje, then shows the object
 * registered as GameInfo.Result.
 */
using UnityEngine;

public class Exit : MonoBehaviour {
	private GameObject Continue;
	private GameObject FillRect;

	void Start () {
	
	}
	
	void Update () {
	
	}
	public void SetGameObje(GameObject _Continue, GameObject _FillRect)
	{
		Continue = _Continue;
		FillRect = _FillRect;	
	}
	private void OnClick()
	{
		gameObject.SetActive(false);
		Continue.SetActive(false);
		FillRect.SetActive(false);
		GameInfo.GetInstance().Result.SetActive(true);
	}
}
