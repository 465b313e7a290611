/*
 * Base for loaders: load does nothing, onComplete dispatches COMPLETE, and subclasses set _isError
 * on failure.
 */
using com.quarevex.events;

namespace com.galmetia.loader
{
    public class Loader : VGEventDispatcher
    {
        protected bool _isError = false;

        public Loader()
        {

        }

        public virtual void load()
        {

        }

        protected virtual void onComplete() {
            dispatchEvent(new VGEvent(VGEvent.COMPLETE));
        }
    }
}
