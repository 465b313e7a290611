/*
 * Status codes for game requests, numbered 98 to 112, plus 127. DeckBuilderResponseCode uses 100
 * to 103 and ChestsResponseCode uses 104 to 107, so a status only has a meaning together with the
 * action that returned it.
 */
using com.galmetia.net;

namespace game.actions
{
    public class RENVARELResponseCode
    {
        public const int BAD_REQUEST = 98;
        public const int INTERNAL = 99;
        public const int INVALID_TOKEN = 100;
        public const int ASSETS_NOT_FOUND = 101;
        public const int BAD_CREDENTIALS = 102;
        public const int CLASS_NOT_FOUND = 103;
        public const int UNRECOGNIZED = 104;
        public const int TIMEOUT = 105;
        public const int TOKEN_EXPIRED = 106;
        public const int DYNAMIC_LINKS_ALREADY_EXIST = 107;
        public const int PLAYER_LOGGED_OUT = 108;
        public const int INVALID_EMAIL_FORMAT = 109;
        public const int PASSWORD_IS_NOT_STRONG_ENOUGH = 110;
        public const int EMAIL_ALREADY_EXISTS = 111;
        public const int RALLEDOR_ACCOUNT_ALREADY_MERGED = 112;

        public const int SERVICE_ERROR = 127;
    }
}
