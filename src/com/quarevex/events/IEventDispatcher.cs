/*
 * Registers listeners by event type string and dispatches VGEvent objects.
 */
using System;

namespace com.quarevex.events
{
	public interface IEventDispatcher
	{
		void addEventListener(string type, Action<VGEvent> handler);
		void removeEventListener(string type, Action<VGEvent> handler);
		void dispatchEvent(VGEvent e);
	}
}
