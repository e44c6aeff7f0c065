/*
 * The two sides of the battlefield; Left is 0 and so is the default.
 */
namespace BattlefieldScripts.Core
{
	public enum ArmySide
	{
		Left,
		Right
	}
}
