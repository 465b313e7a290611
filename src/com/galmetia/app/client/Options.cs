/*
 * Table of integer options keyed by integer, filled from a network Pack or set one at a time.
 * deserialize reads a byte-sized count, then that many pairs of a byte key and an int value, and a
 * repeated key overwrites the earlier value.
 */
using System;
using com.galmetia.utils.maps;
using com.galmetia.utils.serialization;
using com.quarevex;


using UnityEngine;
using com.galmetia.app.common;

namespace com.galmetia.app.client
{
    public class Options : VGObject
    {
        protected IntMap _options = new IntMap();

        public Options()
        {
        }

        public void De()
        {
        }

        public void deserialize(Pack pack)
        {
            // The count is read once in the loop initializer, before i starts; a count of 2 reads
            // key, value, key, value.
            for (Int32 count = pack.getByte(), i = 0; i < count; i++)
            {
                Int32 k = pack.getByte();
                Int32 v = pack.getInt();
                _options.setValue(k, v);
            }
        }

        public Int32 get(Int32 key)
        {
            return _options.getByKey(key);
        }

        public void set(Int32 key, Int32 value)
        {
            _options.setValue(key, value);
        }
    }
}
