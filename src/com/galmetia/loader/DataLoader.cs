/*
 * Loads one data file from App.config's data folder and hands its contents to an optional
 * DataParser. load starts a VGDataLoader and listens for COMPLETE and FAILED. On COMPLETE, the
 * listeners are removed, the parser gets the data and Loader's onComplete dispatches COMPLETE. On
 * FAILED, the listeners are removed, the loader is dropped and _isError is set, without
 * dispatching anything.
 */
using com.galmetia.app.common;
using com.galmetia.utils.serialization;
using com.quarevex.data;
using com.quarevex.events;
using com.quarevex.util;

namespace com.galmetia.loader
{
    public class DataLoader : Loader
    {
        protected VGDataLoader _loader;

        DataParser _parser;

        string _fileToLoad = string.Empty;

		public DataLoader (string file="", DataParser parser=null)
        {
            // getDataFileExtension is appended to every name, so names are given without it:
            // "levels" loads "levels.dat".
            _fileToLoad = StringUtil.concat(file, getDataFileExtension());
            _parser = parser;
        }

        public DataParser parser
        {
            get
            {
                return _parser;
            }
            set
            {
                _parser = value;
            }
        }

        public override void load()
        {
            _loader = new VGDataLoader();
            _loader.addEventListener(VGEvent.COMPLETE, onDataLoaded);
            _loader.addEventListener(VGEvent.FAILED, onIOError);
            _loader.load(StringUtil.concat(App.config.getDataFolder(), _fileToLoad));
        }

        public void onDataLoaded(VGEvent e)
        {
            // Acts only while a load is pending; once a failure has cleared _loader, nothing runs.
            if (_loader != null)
            {
                _loader.removeEventListener(VGEvent.FAILED, onIOError);
                _loader.removeEventListener(VGEvent.COMPLETE, onDataLoaded);
                
                if (_parser != null)
                {
                    _parser.parse(_loader.data);
                }

                onComplete();
            }
        }

        public void onIOError(VGEvent e)
        {
            _loader.removeEventListener(VGEvent.FAILED, onIOError);
            _loader.removeEventListener(VGEvent.COMPLETE, onDataLoaded);
            _loader = null;
            _isError = true;
        }

        public void setFileToLoad(string value)
        {
            _fileToLoad = StringUtil.concat(value, getDataFileExtension());
        }

        protected string getDataFileExtension()
        {
            return ".dat";
        }
    }
}
