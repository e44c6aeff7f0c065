/// <summary>
/// Three body states: Idle at 0, which is the default, then Running and Jumping.
/// </summary>
public enum SpineBeginnerBodyState
{
	Idle,
	Running,
	Jumping
}
