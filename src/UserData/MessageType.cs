/*
 * Separates player messages, at 0, from automatic messages at 1.
 */
namespace UserData
{
	public enum MessageType
	{
		PlayerMessage,
		AutoMessage
	}
}
