/*
 * Named, serializable value holders. A base class carries only the name, and each subclass adds
 * one typed value (int, long, float, string, string list, int list, or a generic type) with a
 * getter and setter. The typed subclasses set name and value in their constructors, while the
 * generic one can be filled after construction through init.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using System.IO.Compression;

using com.quarevex.data.dataUnit;

namespace com.quarevex.data.dataUnit
{
    /// <summary>
    /// Named value kept in a VGSharedObject.
    /// </summary>
    [System.Serializable]
    public class DataUnit
    {
        private string _name;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public DataUnit(string name)
        {
            _name = name;
        }
    }

    [System.Serializable]
    public class DataUnit<TValue> : DataUnit
    {
        protected TValue _value;

        public DataUnit(string name, TValue defaultValue) : base(name)
        {
        }

        /// <summary>
        /// Starts with a null name and the default TValue; init sets both afterwards.
        /// </summary>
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

    [System.Serializable]
    public class DataUnitInt : DataUnit
    {
        /// <summary>
        /// The -1 initializer is always overwritten by the constructor.
        /// </summary>
        private int _value = -1;

        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

        public DataUnitInt(string name, int value) : base(name)
        {
            _value = value;
        }
    }

    [System.Serializable]
    public class DataUnitLong : DataUnit
    {
        private long _value = -1;

        public long value
        {
            get { return _value; }
            set { _value = value; }
        }

        public DataUnitLong(string name, long value)
            : base(name)
        {
            _value = value;
        }
    }

    [System.Serializable]
    public class DataUnitFloat : DataUnit
    {
        private float _value = -1;

        public float value
        {
            get { return _value; }
            set { _value = value; }
        }

        public DataUnitFloat(string name, float value)
            : base(name)
        {
            _value = value;
        }
    }

    [System.Serializable]
    public class DataUnitString : DataUnit
    {
        private string _value = string.Empty;

        public string value
        {
            get { return _value; }
            set { _value = value; }
        }

        public DataUnitString(string name, string value)
            : base(name)
        {
            _value = value;
        }
    }

    [System.Serializable]
    public class DataUnitStringVector : DataUnit
    {
        /// <summary>
        /// The constructor replaces this list with the one passed in and keeps that reference
        /// rather than a copy. Later changes by the caller show here, and a null argument leaves
        /// value null.
        /// </summary>
        private List<string> _value = new List<string>();

        public List<string> value
        {
            get { return _value; }
            set { _value = value; }
        }

        public DataUnitStringVector(string name, List<string> vector)
            : base(name)
        {
            _value = vector;
        }
    }

    [System.Serializable]
    public class DataUnitIntVector : DataUnit
    {
        private List<int> _value = new List<int>();

        public List<int> value
        {
            get { return _value; }
            set { _value = value; }
        }

        public DataUnitIntVector(string name, List<int> vector)
            : base(name)
        {
            _value = vector;
        }
    }
}
