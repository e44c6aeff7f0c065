/*
 * Picks one of two parameters: Attack at 0 or Health at 1.
 */
namespace BattlefieldScripts
{
	public enum ParamType
	{
		Attack,
		Health
	}
}
