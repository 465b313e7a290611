/*
 * Status codes carried in the first byte of a response. MAction treats OK (1) as success and
 * CUSTOM_MESSAGE (0) as a text message. processFailure maps SYNC_ERROR, SYNC_ERROR_FORCE_RELOAD
 * and both NEED_TO_UPDATE_CLIENT codes to errors, and every other code goes through onFail.
 */
using com.quarevex;

namespace com.galmetia.net
{
    public class ResponseCode {
        public const int CUSTOM_MESSAGE = 0;
        public const int OK = 1;
        public const int FAIL = 2;
        public const int SYNC_ERROR = 3;
        public const int SYNC_ERROR_FORCE_RELOAD = 4;
        public const int SERVICE_ERROR = 5;
        public const int CACHE_MESSAGE = 6;
        public const int UPDATE_USED_URL = 8;
        public const int BANNED = 9;
        public const int PLAYER_NOT_FOUND = 10;
        public const int INVALID_ITEM = 11;
        public const int SERVER_ERROR = 12;
        public const int PLAYER_DELETED = 13;
        public const int PLAYER_REDIRECTED = 14;
        public const int INVALID_PARAMETERS = 17;
        public const int LACK_OF_RESOURCES = 18;
        public const int NEED_TO_UPDATE_CLIENT = 20;
        public const int NEED_TO_UPDATE_CLIENT_OLD = 67;
    }
}
