// Stand-in for UnityEngine.Object: the base of engine objects, with a name, an instance id and
// Unity's rule that a destroyed object compares equal to null.
namespace UnityEngine
{
    public class Object
    {
        private static int _lastInstanceId;
        private readonly int _instanceId = ++_lastInstanceId;
        internal bool destroyed;

        public string name { get; set; }

        public int GetInstanceID()
        {
            return _instanceId;
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            if (other == null)
                return IsNull(this);
            var o = other as Object;
            return !ReferenceEquals(o, null) && this == o;
        }

        public override int GetHashCode()
        {
            return _instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }
}
