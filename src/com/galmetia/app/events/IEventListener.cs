/*
 * Declares one method that receives an event as a string ID plus its caller object.
 */
namespace com.galmetia.app.events
{
	public interface IEventListener
	{
		void processEvent(string eventID, object caller);
	}
}
