/*
 * Base for pickups. It shares one sound player, drags items toward the player while a magnet is
 * active, and limits how often each object type's sound can play.
 */
using UnityEngine;

public class ItemObj : BaseObject
{
	public static GameSoundBehaviour gameSound = null;

	public ItemObj ()
	{
	}

	public override void Init ()
	{
		base.Init ();

        if (gameSound == null)
           gameSound = GameSoundBehaviour.Instance;
	}

	public override void Move ()
	{
        if ( gameInfo.player == null )
            return;

		// Inside the pull zone, each call moves the item toward the player. The horizontal step is
		// at most (zone edge - player x) / 20, and the vertical step closes a fifth of the gap to
		// 60 above the player. For example, a player at (100, 100) and an item at (400, 300) move
		// the item 30 left and 28 down.
		if (gameInfo.player.Magnet)
		{
			Vector3 pos = t.position;
			Vector3 plpos = gameInfo.player.t.position;

			// During the dash boost and last spurt, the zone widens to everything left of x 1200.
			if( gameInfo.GameState == GameInfo.GS_State.GS_StartDashBoost || gameInfo.GameState == GameInfo.GS_State.GS_LastSpurt )
			{
				if( pos.x < 1200.0f)
				{
					float dx = plpos.x - pos.x;
					if( dx < 0)
					{
						t.Translate(Mathf.Max(-(1200.0f - plpos.x) / 20.0f ,dx),0.0f ,0.0f);
					}
					else
					{
						t.Translate(Mathf.Min((1200 - plpos.x) / 20.0f  ,dx),0.0f,0.0f);
					}
					t.Translate(Vector3.down * (( t.position.y - ( plpos.y + 60.0f ) ) / 5.0f ));
				}
			}

			else if( pos.x > 200.0f && pos.x < 700.0f && pos.y < 800.0f )
			{
				float dx = plpos.x - pos.x;
				if( dx < 0)
				{
					t.Translate(Mathf.Max(-(700.0f - plpos.x) / 20.0f ,dx),0.0f ,0.0f);
				}
				else
				{
					t.Translate(Mathf.Min((700 - plpos.x) / 20.0f  ,dx),0.0f ,0.0f);
				}
				
				t.Translate(Vector3.down * (( t.position.y - ( plpos.y + 60.0f ) ) / 5.0f ));
			}
		}
	}

	public void MagnetBoostMove()
	{
		if (gameInfo.player.MagnetBoost)
		{
			Vector3 pos = t.position;
			Vector3 plpos = gameInfo.player.t.position;

			// The boost magnet uses a smaller zone: x between 200 and 400 and y below 400.
			if( pos.x > 200.0f && pos.x < 400.0f && pos.y < 400.0f )
			{
				float dx = plpos.x - pos.x;
				if( dx < 0)
				{
					t.Translate(Mathf.Max(-(400.0f - plpos.x) / 20.0f ,dx),0.0f ,0.0f);
				}
				else
				{
					t.Translate(Mathf.Min((400.0f - plpos.x) / 20.0f ,dx),0.0f ,0.0f);
				}

				t.Translate(Vector3.down * (( t.position.y - ( plpos.y + 60.0f ) ) / 5.0f ));
			}
		}
	}

	public override void OnRemoveObject ()
	{
		base.OnRemoveObject ();

        if ( gameInfo == null )
            gameInfo = GameInfo.GetInstance();

		if (gameInfo.player.Magnet)
		{
			Move();
		}

		if(gameInfo.player.MagnetBoost)
		{
			MagnetBoostMove();
		}
	}

	protected void SoundPlay(GameDefine.GameSound soundID)
	{
		// Each object type may start a sound at most once per 0.15-second countdown; this method
		// only sets the countdown and never lowers it.
		if (gameInfo.SoundPalyCheck[TypeObj] > 0.0)
			return;

		gameInfo.SoundPalyCheck[TypeObj] = 0.15f;
		gameSound.PlaySound(soundID);
	}
}
