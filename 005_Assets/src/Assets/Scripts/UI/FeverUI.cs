/*
 * Base for fever UI objects: a public FeverCk flag plus helpers that set it and toggle the object.
 */
using UnityEngine;

public class FeverUI : MonoBehaviour {
	public bool FeverCk;
	
	public virtual void Start () 
	{
	
	}

	public void FeverChecking()
	{
		FeverCk = true;
	}
	
	public void ActiveFalse()
	{
		FeverCk = false;
		gameObject.SetActive(false);
	}
	public void SetActive(bool ck)
	{
		gameObject.SetActive(ck);
	}
}
