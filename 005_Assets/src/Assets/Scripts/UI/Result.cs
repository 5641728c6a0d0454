/*
 * Registers its object as GameInfo.Result and hides it on Start, so code such as Exit can show it
 * later; ActiveFalse hides it again.
 */
using UnityEngine;
using common.util;

public class Result : MonoBehaviour {
	GameInfo gameInfo;
	void OnEnable()
	{
		Singleton<Result>.OnEnable(this);
	}
	void OnDisable()
	{
		Singleton<Result>.OnDisable(this);
	}
	public static Result Instance {
		get {
			return Singleton<Result>.Instance;
		}
	}
	
	
	void Start () 
	{
		gameInfo = GameInfo.GetInstance();
		gameInfo.Result = gameObject;
		gameObject.SetActive(false);
	}

	void Update () {
	
	}
	public void ActiveFalse()
	{
	   gameObject.SetActive(false);
	}
}
