/*
 * Six filter modes numbered 0 to 5, with No as the default.
 */
namespace BattlefieldScripts.Actions
{
	public enum ValueFilterMode
	{
		No,
		Attack,
		Health,
		Monster,
		MonsterData,
		Multiplier
	}
}
