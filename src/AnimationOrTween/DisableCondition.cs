/*
 * Uses signed values: DisableAfterReverse is -1, DoNotDisable 0 and DisableAfterForward 1, the
 * same -1, 0, 1 pattern as Direction.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}
}
