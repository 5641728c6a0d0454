/*
 * Moves one map tile leftwards each frame at a speed chosen by the current game state. When the
 * tile leaves the screen, it is placed after the next transporter and objects are spawned on it.
 * GetSpeed gives the matching speed per second for each state.
 */
using UnityEngine;

// 초기 바닥이 생성되고 이후부터는 pooler 로 부터 오브젝트를 가져와 각각 오브젝트가 타일을 돌리면서 닿으면 pool로 되돌림. 플레이어의 속도에 따라 값이 변경됨
public class ObjectsMove : AbstractMapTransporter
{
	public override void Init(bool ck)
	{
		base.Init (ck);
		// After Init the tile stays still until startck is set.
		startck = false;
		UpdateCheck = true;
	}

	protected override void Init0()
	{
		gameObject.SetActive(true);
	}
	public void Update()
	{
		if(TutorialCheck)
			return;
		
		if(!UpdateCheck)
			return;
		// 게임 오버시 움직이지 않는다
		if(gameInfo.GameState== GameInfo.GS_State.GS_GAMEOVER)
			return;
		
		if(!startck)
			return;
		
		// 부활 상태도 아니고 죽은 상태면 움직이지 않는다.
		if(!gameInfo.player.Revival && !gameInfo.player.LastSpurt &&gameInfo.IsCurDie(gameInfo.player.State_vaule))
		{
			return;
		}
		
		delta = Vector3.zero;
		switch(gameInfo.GameState)
		{
		case GameInfo.GS_State.GS_StartDashItem:
			// The extra factor of 60 turns each Move constant into a per-frame step at 60 fps. At
			// 30 fps smoothDeltaTime is about 1/30, so the step is twice as long.
			delta = Vector3.left * Time.smoothDeltaTime * GameInfo.StartDashItemMove * 60;
			t.position += delta;
			break;
		case GameInfo.GS_State.GS_StartDashBoost:
			delta = Vector3.left * Time.smoothDeltaTime * GameInfo.StartDashBoostMove * 60;
			t.position += delta;
			break;
		case GameInfo.GS_State.GS_LastSpurt:
			delta = Vector3.left * Time.smoothDeltaTime * GameInfo.LastSpurtBoostMove * 60;
			t.position += delta;
			break;
		case GameInfo.GS_State.GS_RunFast:
			delta = Vector3.left * Time.smoothDeltaTime * GameInfo.RunFastMove * 60;
			t.position += delta;
			break;
		case GameInfo.GS_State.GS_GAMEOVER:
			break;
		default:
			delta = Vector3.left * Time.smoothDeltaTime * gameInfo.GameMove[(int)gameInfo.gamespeed] * 60;
			t.position += delta;
			break;
		}
		
		
		ResetPosition();
	}
	
	protected override void UpdatePosition()
	{
		tempVector = t.position;
		// Adding delta.x keeps this frame's shift, so the tile lines up with the right edge of the
		// next tile, which has already moved.
		tempVector.x = gameMagerbehaviour.nextTransporter.transform.position.x + gameMagerbehaviour.nextTransporter.tileWidth + delta.x;
		t.position = tempVector;
	}
	
	public override void Move()
	{
		if(!UpdateCheck)
			return;
		// 게임 오버시 움직이지 않는다
		if(gameInfo.GameState== GameInfo.GS_State.GS_GAMEOVER)
			return;
		if(!startck)
			return;
		// Steps by a fixed precomputed amount instead of frame time, and skips the tutorial and
		// death checks that Update makes.
		t.position += Vector3.left * gameInfo.GameMove_DelaTime;
		ResetPosition();
	}
	
	protected override void CreateObject()
	{
		gameMagerbehaviour.DistanceCreateObject(gameObject, TileLoader.LOAD_POSITION);
	}
	protected override void OnResetPositionEnd()
	{
		BaseGameManager.Instance.InitDistance();
	}
	
	/// <summary>
	/// Units per second: the per-frame value times 60. The default case uses the same GameMove
	/// entry as Update.
	/// </summary>
	public override float GetSpeed()
	{
		switch(gameInfo.GameState)
		{
		case GameInfo.GS_State.GS_StartDashItem:
			return 28*60;
		case GameInfo.GS_State.GS_StartDashBoost:
			return 45*60;
		case GameInfo.GS_State.GS_LastSpurt:
			return 45*60;
		case GameInfo.GS_State.GS_RunFast:
			return 20*60;
		default:
			return gameInfo.GameMove[(int)gameInfo.gamespeed] * 60;
		}
	}
}
