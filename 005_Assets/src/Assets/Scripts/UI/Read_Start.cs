/*
 * Runs a start countdown. Init starts a coroutine that, every second, hides all four children and
 * shows the next of Number1, Number2, Number3 and go. On the fifth second it hides go.
 */
using UnityEngine;
using System.Collections;
using common.util;

public class Read_Start : MonoBehaviour {

    protected Transform t;
	private int cont;
	GameObject[] UIReadyObj = new GameObject[4];
	bool ReadyCheck = true;
	
	void OnEnable()
	{
		Singleton<Read_Start>.OnEnable(this);
	}
	void OnDisable()
	{
		Singleton<Read_Start>.OnDisable(this);
	}
	public static Read_Start Instance {
		get {
			return Singleton<Read_Start>.Instance;
		}
	}
	// Use this for initialization
	void Start () {
		t=transform;
				
		UIReadyObj[0] = t.FindChild("Number1").gameObject;
		UIReadyObj[1] =t.FindChild("Number2").gameObject;
		UIReadyObj[2] = t.FindChild("Number3").gameObject;
		UIReadyObj[3] = t.FindChild("go").gameObject;
		
		for(int i=0;i<4;++i){ UIReadyObj[i].SetActive(false);}
		Init();
	}
	
	public void Init()
	{
		cont = 0;
		StartCoroutine(Ready());
		// The coroutine's first loop test runs inside StartCoroutine, before this line, so it
		// relies on ReadyCheck already being true.
		ReadyCheck = true;
	}
	
	
	 private IEnumerator Ready()
    {
		while(ReadyCheck)
		{
			yield return new WaitForSeconds(1f);
			if(cont >= 4)
			{
				UIReadyObj[3].SetActive(false);
				yield break;
			}
			for(int i=0; i<4; ++i){UIReadyObj[i].SetActive(false);}
			UIReadyObj[cont].SetActive(true);
			cont += 1;
		}
    }
}
