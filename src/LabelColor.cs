/// <summary>
/// Two label colours: Red at 0, which is the default, and Green at 1.
/// </summary>
public enum LabelColor
{
	Red,
	Green
}
