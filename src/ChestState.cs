/// <summary>
/// Four chest states numbered 0 to 3, with Normal as the default.
/// </summary>
public enum ChestState
{
	Normal,
	Empty,
	Locked,
	Strike
}
