/*
 * Loads a file's bytes into a Pack and reports the outcome as an event. A path that exists on disk
 * is read directly. Any other path is rebuilt under the streaming assets folder and fetched with a
 * WWW request, and load blocks until that request ends. Listeners therefore get COMPLETE or FAILED
 * before load returns, and data then holds the Pack.
 */
using UnityEngine;
using System.IO;
using com.quarevex.events;
using com.galmetia.utils.serialization;
using UnityEngine.Networking;
using System;

namespace com.quarevex.data
{
    public class VGDataLoader : VGEventDispatcher
    {
        private Pack _data;
        private byte[] _bytes;
        protected string _fileName = string.Empty;

        public VGDataLoader()
        {

        }

        public virtual void load(string fileName)
        {
            if(File.Exists(fileName) == true)
            {
                var bytes = File.ReadAllBytes(fileName);
                _data = new Pack(bytes.Length);
                _data.setBytes(bytes);
                dispatchEvent(new VGEvent(VGEvent.COMPLETE));
            }
            else
            {
                string path = string.Empty;
                // Drops everything up to and including the first slash: "data/lvl/a.bin" becomes
                // "/lvl/a.bin". With no slash, IndexOf gives -1, so the whole name is kept and "/"
                // is put in front.
                var realFileName = "/" + fileName.Substring(fileName.IndexOf("/") + 1);
                path = Application.streamingAssetsPath + realFileName;

                if (!path.Contains("file://"))
                    path = "file://"+path;

                WWW www = new WWW(path);

                // Spins until the request is done, so the event below is always dispatched before
                // load returns.
                while(www.isDone == false)
                {

                }
                if(string.IsNullOrEmpty(www.error) == false)
                {
                    VGSystem.log("Can't read file:"+path);
                    // _data is left as it was, so data can still return the Pack from an earlier
                    // successful load.
                    dispatchEvent(new VGEvent(VGEvent.FAILED));
                }
                else
                {
                    VGSystem.log("File loaded:"+path);
                    _data = new Pack(www.bytes);
                    dispatchEvent(new VGEvent(VGEvent.COMPLETE));
                }
            }
        }

        protected virtual void onLoaded(VGEvent e)
        {
            
            
        }

        protected void onIOError(VGEvent e)
        {
            
        }

        public virtual Pack data
        {
            get { return _data; }
        }
    }
}
