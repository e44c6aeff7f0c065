/*
 * Five message modes after No at 0, from Guild to Global.
 */
namespace UserData
{
	public enum MessageMode
	{
		No,
		Guild,
		Room,
		Private,
		Channel,
		Global
	}
}
