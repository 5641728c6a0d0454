using UnityEngine;

// The transporter of the bonus-time (fever) map: shown instead of the map's during bonus time, it moves at
// the fever speed and loads bonus-time sections.
public class FeverObjMove : AbstractMapTransporter
{
	public void Update()
	{
		if (TutorialCheck || !UpdateCheck || !startck)
			return;
		if (gameInfo.GameState == GameInfo.GS_State.GS_GAMEOVER)
			return;

		delta = Vector3.left * Time.smoothDeltaTime * GetSpeed();
		t.position += delta;
		ResetPosition();
	}

	protected override void CreateObject()
	{
		gameMagerbehaviour.DistanceFeverCreateObject(gameObject, TileLoader.LOAD_POSITION);
	}

	public override float GetSpeed()
	{
		return GameInfo.FeverGameMove * 60;
	}
}
