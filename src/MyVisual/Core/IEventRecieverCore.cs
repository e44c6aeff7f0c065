/*
 * A receiver contract: RecieveEvent takes an event kind with an on/off flag, and RevertToDefault
 * resets the receiver.
 */
namespace MyVisual.Core
{
	public interface IEventRecieverCore
	{
        void RecieveEvent(ChangeStateEvent evType, bool state);

        void RevertToDefault();
	}
}
