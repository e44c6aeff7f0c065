/// <summary>
/// Mirrors the Race values No, Order, Nature and Chaos at 0 to 3, and adds All at 4.
/// </summary>
public enum BoostRace
{
	No,
	Order,
	Nature,
	Chaos,
	All
}
