/*
 * Six monster animation kinds; Idle, at 0, is the default value.
 */
namespace BattlefieldScripts
{
	public enum MonsterAnimationType
	{
		Idle,
		MeleeHit,
		Damaged,
		Death,
		Victory,
		RangedShot
	}
}
