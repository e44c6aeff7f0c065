/// <summary>
/// Four directions plus No, which at 0 is the default value.
/// </summary>
public enum NeighboorType
{
	No,
	Top,
	Bottom,
	Left,
	Right
}
