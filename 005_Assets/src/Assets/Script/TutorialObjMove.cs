/*
 * Scrolls a ground segment leftward each frame once Game_Start has been called. When the segment
 * passes off the left edge, it jumps forward and asks the game manager to fill it with objects for
 * the next distance. Init places it at x 650 or 1950, so two segments 1300 apart can alternate,
 * and the static Distance is shared by every instance.
 */
using UnityEngine;

public class TutorialObjMove : MonoBehaviour {
	public Transform t;
	private Vector3 tempVector;
	GameInfo gameInfo;
	/// <summary>
	/// Static, so each wrap by any instance adds 1300 and successive segments get consecutive
	/// distances.
	/// </summary>
	public static float Distance;
	
	public BaseGameManager tutorialGameManager;

	public bool startck;
	
	public void Game_Start(){
		startck = true;
	}
	
	public bool UpdateCheck;
	
	public void Init(bool ck){
		t = transform;
		
		gameInfo = GameInfo.GetInstance();
		tutorialGameManager = BaseGameManager.Instance;
		
		// Every Init resets this shared counter, for other instances as well.
		Distance = 2600f; 
         
		if (ck == true) {
			tempVector = t.position;
			tempVector.x = 650f; 
			tempVector.y = 0f;
			tempVector.z = 0f;
			t.position = tempVector;
			gameObject.SetActive (true);
		} else {
			tempVector = t.position;
			tempVector.x = 1950f; 
			tempVector.y = 0f;
			tempVector.z = 0f;
			t.position = tempVector;
			gameObject.SetActive (true);
		}
		startck = false;
		UpdateCheck = true;
	}
	
	public void SetDistance(float _Distance){
		Distance = _Distance;
	}
	
	public void SetPostion(float x){
		tempVector = t.position;
		tempVector.x = x;
		t.position = tempVector;
	}
	
	public void Update(){
		if (UpdateCheck == false)
						return;

		if (gameInfo.GameState == GameInfo.GS_State.GS_GAMEOVER)
			return;
		if(startck == false)
			return;
		
		switch (gameInfo.GameState) {
			case GameInfo.GS_State.GS_StartDashItem:
				case GameInfo.GS_State.GS_LastSpurt:
				case GameInfo.GS_State.GS_RunFast:
						// During these states the speed is fixed at 10 units per 1/60 s; in other
						// states it is GameMove at the current gamespeed.
						t.position += Vector3.left * Time.smoothDeltaTime * 10 * 60;
						break;
				default:
						t.position += Vector3.left * Time.smoothDeltaTime * gameInfo.GameMove[(int)gameInfo.gamespeed] * 60;
						break;
		}
		
		
		// Example: x -841 becomes 1759. Children are deactivated before new objects are created at
		// the current Distance, and Distance then moves on.
		if (t.position.x < -840) {
			tempVector = t.position;
			tempVector.x += 2600f;
			t.position = tempVector;
			
			RecycleList();
			
			tutorialGameManager.DistanceCreateObject (this.gameObject, Distance);
			
			Distance += 1300f;
		}
	}

	public void RecycleList(){
		int childcount = this.gameObject.transform.childCount;
		for(int i=0 ; i <childcount; i++){
			BaseObject baseobject = this.gameObject.transform.GetChild(0).GetComponent<BaseObject>();
			if(baseobject == null)
				continue;
			
			baseobject.ActiveFalse();

		}
	}
	
	public void SetActive(bool active){
		if(this.gameObject.activeSelf== active)
			return;
		
		this.gameObject.SetActive(active);
	}
}
