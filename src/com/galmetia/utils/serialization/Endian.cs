/*
 * Defines the two byte-order names that Pack.setEndian reads and Pack.getEndian returns.
 */
using com.quarevex;

namespace com.galmetia.utils.serialization
{
    public class Endian : VGObject
    {
        public const string _BIG_ENDIAN = "bigEndian";
        public const string _LITTLE_ENDIAN = "littleEndian";

        public Endian()
        {
        }
    }
}
