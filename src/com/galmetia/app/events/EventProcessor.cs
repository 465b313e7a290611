/*
 * Sends a string event name, with an optional caller object, to each registered listener in
 * registration order. Adding a listener that is already present does nothing, and removing an
 * absent one does nothing. The one-argument processEvent passes null as the caller.
 */
using com.quarevex;

namespace com.galmetia.app.events
{
	public class EventProcessor
	{
		public EventProcessor()
		{
			_eventListeners = new VGVector<IEventListener>();
		}

		public void processEvent(string e, object caller)
		{
			foreach (IEventListener listener in _eventListeners)
			{
				listener.processEvent(e, caller);
			}
		}

		public void processEvent(string e)
		{
			processEvent(e, null);
		}

		public void addEventListener(IEventListener listener)
		{
			if (_eventListeners.indexOf(listener) < 0)
			{
				_eventListeners.push(listener);
			}
		}

		public void removeEventListener(IEventListener listener)
		{
			int id = _eventListeners.indexOf(listener);

			if(id >= 0)
			{
				_eventListeners.splice(id, 1);
			}
		}

		private VGVector<IEventListener> _eventListeners;
	}
}
