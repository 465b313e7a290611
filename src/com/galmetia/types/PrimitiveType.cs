/*
 * Codes for primitive value types, with lookups for a code's name, its size in bytes and whether
 * it is a signed integer type. Each lookup answers an unknown code with a neutral value: false, an
 * empty string or 0.
 */
namespace com.galmetia.types
{
    using com.quarevex;

    public class PrimitiveType : VGObject
    {
        public const int TYPE_BYTE = 1;
        public const int TYPE_UBYTE = 2;
        public const int TYPE_SHORT = 3;
        public const int TYPE_USHORT = 4;
        public const int TYPE_INT = 5;
        public const int TYPE_UINT = 6;
        public const int TYPE_LONG = 7;
        public const int TYPE_ULONG = 8;
        public const int TYPE_FLOAT = 10;
        public const int TYPE_DOUBLE = 11;
        public const int TYPE_BOOLEAN = 20;
        public const int TYPE_STRING = 21;

        public static bool isIntegerType(int primitiveType)
        {
            // Only the four signed integer codes return true. TYPE_UBYTE through TYPE_ULONG and
            // the floating-point types return false.
            switch(primitiveType)
            {
                case TYPE_BYTE:
                case TYPE_SHORT:
                case TYPE_INT:
                case TYPE_LONG:
                    return (true);
            }
            return false;
	    }
        public static string toString(int primitiveType)
        {
            switch (primitiveType)
            {
                case TYPE_BYTE: return ("byte");
                case TYPE_UBYTE: return ("unsigned byte");
                case TYPE_SHORT: return ("short");
                case TYPE_USHORT: return ("unsigned short");
                case TYPE_INT: return ("int");
                case TYPE_UINT: return ("unsigned int");
                case TYPE_LONG: return ("long");
                case TYPE_ULONG: return ("unsigned long");
                case TYPE_FLOAT: return ("float");
                case TYPE_DOUBLE: return ("double");
                case TYPE_BOOLEAN: return ("boolean");
                case TYPE_STRING: return ("string");
            }
            // Any code not listed, such as 9, ends here and gets an empty string rather than an
            // exception.
            return (string.Empty);
        }
        /// <summary>
        /// Sizes are in bytes. An unsigned type has the same size as its signed counterpart, so
        /// TYPE_USHORT gives 2, and TYPE_BOOLEAN counts as 1.
        /// </summary>
        public static int getSizeOf(int type)
        {
            switch(type)
            {
                case TYPE_BYTE:
                case TYPE_UBYTE:
                    return 1;

                case TYPE_SHORT:
                case TYPE_USHORT:
                    return 2;

                case TYPE_INT:
                case TYPE_UINT:
                    return 4;

                case TYPE_LONG:
                case TYPE_ULONG:
                    return 8;

                case TYPE_FLOAT:
                    return 4;

                case TYPE_DOUBLE:
                    return 8;

                case TYPE_BOOLEAN:
                    return 1;
            }
            // TYPE_STRING falls through to here along with unknown codes, so a result of 0 does
            // not tell the two apart.
            return (0);
        }
    }
}
