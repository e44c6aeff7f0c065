/*
 * Tags start at Array = 1, so Class is 2 and so on up to FloatValue at 7, and 0 matches no member.
 */
namespace UTNotifications
{
	public enum JSONBinaryTag
	{
		Array = 1,
		Class,
		Value,
		IntValue,
		DoubleValue,
		BoolValue,
		FloatValue
	}
}
