/*
 * Has two options, DoNothing at 0 and EnableThenPlay at 1, so DoNothing is the default value.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay
	}
}
