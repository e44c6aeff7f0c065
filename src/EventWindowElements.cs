/// <summary>
/// Seven parts of an event window, numbered 0 to 6 from Actions to LoginBonus.
/// </summary>
public enum EventWindowElements
{
	Actions,
	Event,
	MiniEvents,
	Bundles,
	Friends,
	FreeVip,
	LoginBonus
}
