/*
 * Seven UI events that can drive a state change, with ElementChosen as the default.
 */
namespace MyVisual.Core
{
	public enum ChangeStateEvent
	{
		ElementChosen,
		ElementLocked,
		ButtonPressed,
		WindowOpened,
		AnimationCompleted,
		AnimationStarted,
		MouseOver
	}
}
