/*
 * Runs loaders one at a time, in the order they were added, and dispatches COMPLETE after the last
 * one completes, or at once if there are none. load first calls the initLoaders hook, where
 * subclasses can add loaders, then starts the loader at _loaderIndex. Each COMPLETE removes the
 * listener, advances the index and starts the next loader.
 */
using com.quarevex;
using com.quarevex.events;

namespace com.galmetia.loader
{
    public class LoaderChain : VGEventDispatcher
    {
        private VGVector <Loader> _loaders;
        /// <summary>
        /// Never reset, so a second call to load continues after the loaders that already finished.
        /// </summary>
        private int _loaderIndex;

        public void De()
        {

        }

        public LoaderChain()
        {
            _loaderIndex = 0;
            _loaders = new VGVector <Loader>();
        }

        public void load()
        {
            init();
            loadNext();
        }
        
        void init()
        {
            initLoaders();
        }

        public void add(Loader loader)
        {
            _loaders.push(loader);
        }

        protected virtual void initLoaders()
        {
            
        }

        private void loadNext()
        {
            if (_loaderIndex < _loaders.Length)
            {
                _loaders.get(_loaderIndex).addEventListener(VGEvent.COMPLETE, onLoaderComplete);
                _loaders.get(_loaderIndex).load();
            }
            else
            {
                dispatchEvent(new VGEvent(VGEvent.COMPLETE));
            }
        }

        public void onLoaderComplete(VGEvent e)
        {
            _loaders.get(_loaderIndex).removeEventListener(VGEvent.COMPLETE, onLoaderComplete);
            _loaderIndex++;
            loadNext();
        }
    }
}
