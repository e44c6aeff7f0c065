/*
 * Seven kinds of visual change, from Color at 0 to Depth at 6.
 */
namespace MyVisual
{
	public enum ChangeStateAction
	{
		Color,
		ColorTint,
		LocalPosition,
		LocalScale,
		Sprite,
		OnOff,
		Depth
	}
}
