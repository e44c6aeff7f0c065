/*
 * Lists twenty-two trigger kinds numbered from NoTrigger at 0, which is the default; WarlordSkill1
 * to 4 hold 14 to 17. The values are implicit, so inserting a member renumbers every later one.
 */
namespace BattlefieldScripts.Actions
{
	public enum TriggerType
	{
		NoTrigger,
		Null,
		ClearParams,
		Attack,
		AttackStarted,
		AttackPerformed,
		NewTurn,
		TurnEnded,
		Death,
		Kill,
		Attacked,
		Appear,
		SkillUsed,
		DivineShieldPerformed,
		WarlordSkill1,
		WarlordSkill2,
		WarlordSkill3,
		WarlordSkill4,
		BlockPerformed,
		StatChange,
		Silence,
		WarlordSkillSpecial
	}
}
