/*
 * Holds one event via setEvent and getEvent, and offers onEvent as an overridable handling hook. A
 * new handler starts with no event, so getEvent returns null until setEvent is called.
 */
namespace com.quarevex.events
{
    public class VGEventHandler
    {
        private VGEvent _event;

        public VGEventHandler()
        {
            _event = null;
        }

        public virtual void onEvent(VGEvent e)
        {
            
        }

        public VGEvent getEvent()
        {
            return _event;
        }

        public void setEvent(VGEvent e)
        {
            _event = e;
        }

        public string toString()
        {
            return "VGEventHandler";
        }
    }
}
