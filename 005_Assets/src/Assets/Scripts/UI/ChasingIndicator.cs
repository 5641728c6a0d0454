/*
 * Shows a falling, fading-in marker for up to four chasing runners. ShowIndicator gives a slot a
 * runner and a duration, and activates its marker at zero alpha. Update then moves each active
 * marker down and raises its alpha every frame. This goes on until the slot's time runs out, its
 * runner's scenario ends or the game enters fever. At that point the marker is parked at
 * (30,350,-11) and hidden. A time of -1 marks an idle slot.
 */
using System;
using UnityEngine;
using common.util;

public class ChasingIndicator : MonoBehaviour {
	public enum CHASER_TYPE{
		Chaser_Brown,
		Chaser_Cony,
		Chaser_James,
		Chaser_Moon,
	};
	
	/// <summary>
	/// Holds every CHASER_TYPE value; its length of four sizes each per-slot array.
	/// </summary>
	private static readonly CHASER_TYPE[] CHASER_TYPES = Enum.GetValues(typeof(CHASER_TYPE)) as CHASER_TYPE[];
	
	GameObject[] obj = new GameObject[CHASER_TYPES.Length];
	private Vector3 tempPos ;
	private AI_Runner[] AI_runner = new AI_Runner[CHASER_TYPES.Length];
	private float[] time = new float[CHASER_TYPES.Length];
	private tk2dSprite[] Sprite = new tk2dSprite[CHASER_TYPES.Length];

	void OnEnable()
	{
		Singleton<ChasingIndicator>.OnEnable(this);
	}
	void OnDisable()
	{
		Singleton<ChasingIndicator>.OnDisable(this);
	}
	public static ChasingIndicator Instance {
		get {
			return Singleton<ChasingIndicator>.Instance;
		}
	}
	
	void Start () 
	{
		obj[0] = gameObject.transform.FindChild("ChaserBrown").gameObject;
		obj[1] = gameObject.transform.FindChild("ChaserCony").gameObject;
		obj[2] = gameObject.transform.FindChild("ChaserMoon").gameObject;
		obj[3] = gameObject.transform.FindChild("ChaserJames").gameObject;
		foreach( CHASER_TYPE type in CHASER_TYPES ) {
			obj[(int)type].transform.position = new Vector3(30,350,-11);
			obj[(int)type].SetActive(false);	
			Sprite[(int)type] = obj[(int)type].GetComponent<tk2dSprite>();
		}
	}

	// Update is called once per frame
	void Update () {
		float f = Time.deltaTime;
		for(int i=0;i<4;++i)	
		{
			if( AI_runner[i] == null ) continue;
			// Slots reset below hold -1 and are skipped until ShowIndicator sets a new time.
			if( time[i] < 0 ) continue;
			
			time[i] -= f;
			Vector3 pos = obj[i].transform.position;
			pos.y -= 0.48f;
			obj[i].transform.position = pos;
			
			Color c = Sprite[i].color;
			// Alpha rises 0.009 per frame, so from 0 it reaches the clamp of 1 after 112 frames.
			c.a += (0.009f);
			if( c.a > 1f ) c.a = 1f;
			Sprite[i].color = c;
			
			if (time[i] < 0||AI_runner[i].runningAI==AI_Runner.RunningAI.RAI_ScenarioEnd||GameInfo.GetInstance().GameState==GameInfo.GS_State.GS_FEVER)
			{
				time[i]=-1;
				obj[i].transform.position = new Vector3(30,350,-11);
				obj[i].SetActive(false);	
			}
		}
	}
	
	public void ShowIndicator(Charactor_TYPE type, AI_Runner runner, float time1)
	{		
		AI_runner[(int)type] = runner;
		time[(int)type] = time1;
		obj[(int)type].SetActive(true);	
		
		Color c = Sprite[(int)type].color;
		c.a = 0;
		Sprite[(int)type].color = c;
	}
}
