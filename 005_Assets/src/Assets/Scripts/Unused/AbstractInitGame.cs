/*
 * Fixes the start-up order for subclasses. Start runs InitGameInfo, InitCharacter, InitUI and
 * SetGameInfo in that order. It then activates obj[0] and obj[1] and calls Init on their
 * GameManagerbehaviour and RaceManager. Game_Start forwards the start to the same two components.
 */
using UnityEngine;
using common.util;

/*
 * Desc : AI, Player 그리고 GameManager의 기본 정보를 설정하는 클래스 
 */

public abstract class AbstractInitGame : MonoBehaviour {
	protected GameInfo gameInfo;
	
	public GameObject[] obj = new GameObject[2];
	
	void OnEnable()
	{
		Singleton<AbstractInitGame>.OnEnable(this);
	}
	void OnDisable()
	{
		Singleton<AbstractInitGame>.OnDisable(this);
	}
	public static AbstractInitGame Instance {
		get {
			return Singleton<AbstractInitGame>.Instance;
		}
	}

    protected abstract void InitGameInfo();
    protected abstract void InitCharacter();
	protected abstract void InitUI();
	protected abstract void SetGameInfo();

	// Use this for initialization
	void Start () 
	{
        InitGameInfo();
        InitCharacter();
        InitUI();
		SetGameInfo();
		
		// obj[0] must carry a GameManagerbehaviour and obj[1] a RaceManager.
		obj[0].SetActive(true);
		obj[1].SetActive(true);
		obj[0].GetComponent<GameManagerbehaviour>().Init();
		obj[1].GetComponent<RaceManager>().Init();
	}
	public void Game_Start()
	{	
		obj[0].GetComponent<GameManagerbehaviour>().Game_Start();
		obj[1].GetComponent<RaceManager>().Game_Start();
	}
}
