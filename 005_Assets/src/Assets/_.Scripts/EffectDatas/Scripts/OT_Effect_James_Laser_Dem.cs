using UnityEngine;

/// <summary>
/// 제임스 부스트 분몬
/// </summary>
public class OT_Effect_James_Laser_Dem : BaseParticle
{
	private Vector3 delta;

	public OT_Effect_James_Laser_Dem()
	{
		TypeObj = (int)BaseObject.Obj_Type.OT_Effect_James_Laser_Dem;
	}

	public override void Move()
	{
		// Scrolls left at the speed for the current game state.
		switch (gameInfo.GameState)
		{
			case GameInfo.GS_State.GS_StartDashItem: /// 초코픽업으로 타입 캔디 러쉬라면

				// Scaling by 60 keeps the speed in units per frame at 60 fps: at 1/60 s one frame
				// moves StartDashItemMove units.
				delta = Vector3.left * Time.smoothDeltaTime * GameInfo.StartDashItemMove * 60f;
				t.position += delta;

				break;
			case GameInfo.GS_State.GS_StartDashBoost: /// 시작 부스트 이면
				
				delta = Vector3.left * Time.smoothDeltaTime * GameInfo.StartDashBoostMove * 60f;
				t.position += delta;

				break;
			case GameInfo.GS_State.GS_LastSpurt: /// Last Spurt

				delta = Vector3.left * Time.smoothDeltaTime * GameInfo.LastSpurtBoostMove * 60f;
				t.position += delta;

				break;
			case GameInfo.GS_State.GS_RunFast: /// 가속 도중이면

				delta = Vector3.left * Time.smoothDeltaTime * GameInfo.RunFastMove * 60f;
				t.position += delta;

				break;

			// Stays still once the game is over.
			case GameInfo.GS_State.GS_GAMEOVER: /// 게임 오버시 처리

				break;
			default: /// 그외 처리(일반 full 게이지 가속)

				// Any other state uses the GameMove entry for the current gamespeed.
				delta = Vector3.left * Time.smoothDeltaTime * gameInfo.GameMove[(int)gameInfo.gamespeed] * 60f;
				t.position += delta;

				break;
		}
	}
}
