using UnityEngine;

// A root that carries one map section (TileGroup) leftwards; two take turns: when this one has left the screen
// it recycles its objects, goes behind the other (the manager's next transporter), and loads the next section.
public abstract class AbstractMapTransporter : MonoBehaviour
{
	public string mapID = "";
	public float tileWidth;

	public bool startck;
	public bool UpdateCheck;
	public bool TutorialCheck;

	protected GameInfo gameInfo;
	protected BaseGameManager gameMagerbehaviour;
	protected Transform t;
	protected Vector3 delta;
	protected Vector3 tempVector;

	// ck: the first of the pair (at the start of the screen); the other waits one section further.
	public virtual void Init(bool ck)
	{
		t = transform;
		gameInfo = GameInfo.GetInstance();
		gameMagerbehaviour = BaseGameManager.Instance;
		TutorialCheck = gameMagerbehaviour.isTutorial;

		tempVector = t.position;
		tempVector.x = ck ? 0f : gameInfo.MapDistance;
		t.position = tempVector;

		startck = false;
		UpdateCheck = true;
		Init0();
	}

	protected virtual void Init0()
	{
	}

	public void Game_Start()
	{
		startck = true;
	}

	public void SetActive(bool active)
	{
		if (gameObject.activeSelf == active)
			return;

		gameObject.SetActive(active);
	}

	// Gives the objects on this section back to the manager's pools.
	public void RecycleList()
	{
		Transform root = transform;
		for (int i = root.childCount - 1; i >= 0; i--)
		{
			BaseObject baseObject = root.GetChild(i).GetComponent<BaseObject>();
			if (baseObject != null)
			{
				baseObject.ActiveFalse();
			}
		}
	}

	// The tutorial moves its transporters itself, a frame step at a time.
	public virtual void Move()
	{
		if (!UpdateCheck || !startck)
			return;
		if (gameInfo.GameState == GameInfo.GS_State.GS_GAMEOVER)
			return;

		t.position += Vector3.left * gameInfo.GameMove_DelaTime;
		ResetPosition();
	}

	protected void ResetPosition()
	{
		if (t.position.x + tileWidth >= TileLoader.DISPOSE_POSITION)
			return;

		RecycleList();
		UpdatePosition();
		gameMagerbehaviour.currentTransporter = gameMagerbehaviour.nextTransporter;
		gameMagerbehaviour.nextTransporter = this;
		CreateObject();
		OnResetPositionEnd();
	}

	// Right behind the section of the other transporter.
	protected virtual void UpdatePosition()
	{
		tempVector = t.position;
		tempVector.x = gameMagerbehaviour.nextTransporter.transform.position.x + gameMagerbehaviour.nextTransporter.tileWidth;
		t.position = tempVector;
	}

	protected abstract void CreateObject();

	protected virtual void OnResetPositionEnd()
	{
	}

	// Speed of the map in units per second.
	public virtual float GetSpeed()
	{
		return gameInfo.GameMove[(int)gameInfo.gamespeed] * 60;
	}
}
