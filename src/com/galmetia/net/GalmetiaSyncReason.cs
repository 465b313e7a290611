/*
 * Two integer constants: ANOTHER_CLIENT_START 1 and SERVER_HAS_RESTARTED 2.
 */
using com.quarevex;

namespace com.galmetia.net
{
    public class GalmetiaSyncReason {
        public const int ANOTHER_CLIENT_START = 1;
        public const int SERVER_HAS_RESTARTED = 2;
    }
}
