using System;

using UnityEngine;
using System.IO.Compression;

using com.quarevex.core;

namespace com.quarevex.data.dataUnit
{
    /// <summary>
    /// Generic named value. Fill it through init after using the parameterless constructor.
    /// </summary>
    [System.Serializable]
    public class DataUnit<TValue> : DataUnit
    {
        protected TValue _value;

        /// <summary>
        /// defaultValue is not stored, so value keeps the default of TValue.
        /// </summary>
        public DataUnit(string name, TValue defaultValue) : base(name)
        {
        }

        public DataUnit() : base(null)
        {
        }

        public void init(string name, TValue value)
        {
            this.name = name;
            _value = value;
        }

        public TValue value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
