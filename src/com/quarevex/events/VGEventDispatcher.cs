/*
 * Keeps a list of listener delegates per event type and calls them in order when an event of that
 * type is dispatched. Each listener gets its own new VGEvent built from the type alone.
 * currentTarget is set to this dispatcher or to the override set through TargetOverride.
 */
using System;
using System.Collections.Generic;

namespace com.quarevex.events
{
    public class VGEventDispatcher : IEventDispatcher
    {
        /// <summary>
        /// Keys are event type strings. A key exists only while its list is non-empty, because
        /// removeEventListener deletes emptied lists.
        /// </summary>
        private SortedDictionary<string,List<Action<VGEvent> > > _listenerMap;
        private IEventDispatcher _targetOverride;
        
        public VGEventDispatcher()
        {
            _listenerMap = new SortedDictionary<string, List<Action<VGEvent> > >();
        }

        public static void tickDispatch()
        {
            
        }

        public VGEventDispatcher getCurrentTarget()
        {
            return null;
        }

        /// <summary>
        /// A delegate already registered for the type is ignored, so it fires once per dispatch.
        /// Delegates compare equal when they share target and method.
        /// </summary>
        public void addEventListener(String type, Action<VGEvent> handler)
		{
			List<Action<VGEvent>> handlers;
			var found = _listenerMap.TryGetValue(type,out handlers);
			if (found && handlers != null)
			{
				for (int i = 0; i < handlers.Count; i++)
				{
					if (handlers[i] == handler)
						return;
				}
			}
			if (_listenerMap.ContainsKey(type) == false)
			{
				var handlersList = new List<Action<VGEvent>>();
				handlersList.Add(handler);
				_listenerMap[type] = handlersList;
			}
			else
			{
				_listenerMap[type].Add(handler);
			}
		}
		
		public void removeEventListener(String type, Action<VGEvent> handler)
		{
			List<Action<VGEvent>> handlers;
			_listenerMap.TryGetValue(type, out handlers);
			if (handlers == null)
				return;
			if (handlers.Count == 0)
				return;
			// Removes only the first matching delegate. Since duplicates are rejected on add,
			// there is at most one.
			for (int i = 0; i < handlers.Count; i++)
			{
				if (handlers[i] == handler)
				{
					handlers.RemoveAt(i);
					break;
				}
			}
			if (handlers.Count == 0)
				_listenerMap.Remove(type);
		}
		
		public virtual void dispatchEvent(VGEvent e)
		{
			List<Action<VGEvent>> handlers;
			_listenerMap.TryGetValue(e.type, out handlers);
			if (handlers != null)
			{
				// A copy, so that a handler that removes a listener skips none of the others.
				handlers = new List<Action<VGEvent>>(handlers);
				for (int i = 0; i < handlers.Count; i++)
				{
                    // Only the type is copied into the new event. Any other data on e, such as
                    // fields of a subclass, does not reach listeners.
                    VGEvent tempEvent = new VGEvent(e.type);
                    tempEvent.handler = handlers[i];
                    // With no override set, listeners see this dispatcher as the target.
                    tempEvent.currentTarget = _targetOverride == null ? this : _targetOverride;
                    handlers[i](tempEvent);
				}
			}
		}

        public IEventDispatcher TargetOverride
        {
            set { _targetOverride = value;}
        }
        
    }
}
