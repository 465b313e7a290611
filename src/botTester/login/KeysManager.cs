/*
 * Keeps the pool of account keys the bots log in with, persisted under one name in a
 * VGSharedObject file. Loaded keys start out free. getFreeKey hands out the oldest free key and
 * marks it used, freeKey returns a key to the free list, and addNewKey adds a newly registered key
 * to both the full list and the free list.
 */
using System.Collections.Generic;
using com.quarevex.data;


namespace botTester.login
{
    public class KeysManager {

        //количество ключей использованных для логинации, 
        //после которого мы будем сохранять ключи в файл. 
        //нужно для того, чтобы не бодаться на каждый ключ с файлом на диске
        private const int SAVE_EVERY_N_KEYS = 20;

        private const string KEYS_NAME = "userKeys";

        private List<string> _userkeys;
        private VGSharedObject _keysDBFile = new VGSharedObject("test-keys.dat");
        private List<string> _freeKeys = new List<string>();
        private List<string> _usedKeys = new List<string>();

        public KeysManager()
        {
            _userkeys = _keysDBFile.loadVectorString(KEYS_NAME);

            if(_userkeys == null)
            {
                _userkeys = new List<string>();
            }

            _freeKeys.AddRange(_userkeys);
        }

        public void addNewKey(string key)
        {
            _userkeys.Add(key);
            _freeKeys.Add(key);

            // Saves only when the number of keys currently handed out is a multiple of 20, zero
            // included: with 0 or 20 keys in use every new key is written and flushed, and with 5
            // in use none is.
            if(_usedKeys.Count % SAVE_EVERY_N_KEYS == 0)
            {
                _keysDBFile.saveVectorString(KEYS_NAME, _userkeys);
                _keysDBFile.flush();
            }
        }

        public string getFreeKey()
        {
            if(_freeKeys.Count > 0)
            {
                string key = _freeKeys[0];
                _freeKeys.RemoveAt(0);
                _usedKeys.Add(key);
                return key;
            }

            return null;
        }

        public void freeKey(string key)
        {
            _usedKeys.Remove(key);
            _freeKeys.Add(key);
        }

    }   
}
