// Clip indexes of the runner's BoneAnimation (Player.boneAnimation plays them by number).
public static class PlayerAnimation
{
	public const int ANI_NONE = 0;
	public const int ANI_RunNormal = 1;
	public const int ANI_RunSlow = 2;
	public const int ANI_RunDanger = 3;
	public const int ANI_RunSmile = 4;
	public const int ANI_RunAttack = 5;
	public const int ANI_RunAttack2 = 6;
	public const int ANI_RunFast = 7;
	public const int ANI_RunHurry = 8;
	public const int ANI_RunLaser = 9;
	public const int ANI_RunNormalEnd = 10;
	public const int ANI_RunSlowEnd = 11;
	public const int ANI_RunDangerEnd = 12;
	public const int ANI_RunSmileEnd = 13;
	public const int ANI_RunAttackEnd = 14;
	public const int ANI_RunAttack2End = 15;
	public const int ANI_RunFastEnd = 16;
	public const int ANI_RunHurryEnd = 17;
	public const int ANI_RunLaserEnd = 18;
	public const int ANI_RunJump1 = 19;
	public const int ANI_RunJumpNormal = 20;
	public const int ANI_RunJumpSlow = 21;
	public const int ANI_RunJumpDanger = 22;
	public const int ANI_RunJumpSmile = 23;
	public const int ANI_RunJumpAttack = 24;
	public const int ANI_RunJumpAttack2 = 25;
	public const int ANI_RunJumpHitEnd = 26;
	public const int ANI_RunJumpFast = 27;
	public const int ANI_RunJumpHurry = 28;
	public const int ANI_RunJumpLaser = 29;
	public const int ANI_RunLandingNormal = 30;
	public const int ANI_RunLandingSlow = 31;
	public const int ANI_RunLandingDanger = 32;
	public const int ANI_RunLandingSmile = 33;
	public const int ANI_RunLandingAttack = 34;
	public const int ANI_RunLandingAttack2 = 35;
	public const int ANI_RunLandingHitEnd = 36;
	public const int ANI_RunLandingFast = 37;
	public const int ANI_RunLandingHurry = 38;
	public const int ANI_RunLandingLaser = 39;
	public const int ANI_RunStartDash = 40;
	public const int ANI_RunStartDash2 = 41;
	public const int ANI_RunCrash = 42;
	public const int ANI_RunIdle = 43;
}
