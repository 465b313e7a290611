/*
 * Persistent map from integer keys to URL strings, kept as two index-aligned lists. load replaces
 * the entries in memory with those stored under "kuc" plus the container name, each stored as
 * key:url. save rewrites that stored list from memory unless dontSave is set, and put and getUrl
 * work only on memory.
 */
using System.Collections.Generic;
using com.galmetia.app.common;
using com.tallaro.data;
using com.quarevex.util;

namespace com.galmetia.net.updatableUrl
{
    public class KeyUrlContainer : IGarbage
    {
        private string _name;
        private bool _dontSave;

        private List<int> _keys;
        private List<string> _urls;

        public KeyUrlContainer(string name = "default") {
            _name = name;
            _keys = new List<int>();
            _urls = new List<string>();
        }

        public void load()  {
            _keys.Clear();
            _urls.Clear();
            
            var storage = VGStorage.loadVectorString(constructStorageKey());
            if(storage == null) {
                return;
            }
            
            foreach(var storageEntry in storage) {
                // The split is at the first colon, so a URL that contains colons survives; for
                // example, 1:host:8080 loads as key 1 with URL host:8080.
                var separatorIndex = StringUtil.indexOf(storageEntry, ":");
                var key = StringUtil.toInt(StringUtil.substr(storageEntry, 0, separatorIndex));
                _keys.Add(key);
                _urls.Add( StringUtil.substr(storageEntry, separatorIndex + 1, storageEntry.Length - separatorIndex - 1));
            }
        }

        private string constructStorageKey() {
            // The default name gives the storage key kucdefault.
            return StringUtil.concat("kuc", _name);
        }

        public void save() {
            if(_dontSave) {
                return;
            }
            // Reuses the stored vector when one exists and clears it, so only the current entries
            // are written.
            var storage = VGStorage.loadVectorString(constructStorageKey());
            
            if (storage == null) {
                storage = new List<string>();
            } else {
                storage.Clear();
            }
            

            for (var i = 0; i < _keys.Count; i++) {
                var key = StringUtil.intToString(_keys[i]);
                storage.Add(StringUtil.concatList(key, ":", _urls[i]));
            }

            VGStorage.saveVectorString(constructStorageKey(), storage);    
            VGStorage.flush();
        }
        
        public void put(int key, string newServerUrl) {
            var i = _keys.IndexOf(key);
            
            // Keeps one entry per key: a new key is appended, and an existing key has its URL
            // replaced.
            if (i == -1) {
                _keys.Add(key);
                _urls.Add(newServerUrl);
            } else {
                _urls[i] = newServerUrl;
            }
        }

        public string getUrl(int key) {
            var i = _keys.IndexOf(key);
            
            if (i != -1) {
                return _urls[i];
            }
            // An unknown key yields an empty string, not null.
            return string.Empty;
        }

        public bool dontSave {
            set { _dontSave = value; }
        }
    }
}
