/// <summary>
/// Ten languages plus No, which at 0 is the default value.
/// </summary>
public enum Language
{
	No,
	English,
	Russian,
	Spanish,
	German,
	French,
	Portuguese,
	Italian,
	Japanese,
	Korean,
	Chinese
}
