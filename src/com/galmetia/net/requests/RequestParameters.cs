/*
 * Short query-string key names used with RequestParameterList; these codes are what appear in the
 * serialized parameters. Example: pushPairInt(ACTION, 5) followed by pushPair(USER_ID, "7")
 * serializes as a=5&uid=7. The class holds only constants, and its constructor does nothing beyond
 * the base call.
 */
using com.quarevex;

namespace com.galmetia.net.requests
{
    public class RequestParameters : VGObject {
        public const string ACTION = "a";
        public const string ACCESS_DATA = "ad";
		public const string BUILD_NUMBER = "bn";
		public const string CLIENT_VERSION = "clv";
		public const string CLIENT_PROBLEMS = "problems";
		public const string COP_VERSION = "cv";
		public const string DEVICE = "d";
		public const string DEVICE_ID = "di";
		public const string DESCRIPTION = "ds";
		public const string DEBUG_RESOURCES = "dr";
        public const string DEBUG_LOG_CLASS_NAME = "dbglcn";
		public const string HOURS = "hours";
		public const string ID = "id";
		public const string LOCATION = "loc";
        public const string LPAC_DATE = "L";
        public const string LANGUAGE = "lang";
		public const string MESSAGE = "m";
		public const string MESSAGE_ID = "mid";
		public const string NO_CACHE = "nc";
		public const string OS_ID = "oi";
		public const string OS_VERSION = "ov";
		public const string PERIOD = "p";
		public const string PLATFORM_ID = "pl";
		public const string QUANTITY = "q";
        public const string SERVER_TIME = "stime";
		public const string STATUS = "st";
        public const string SYNC_TIME = "sync";
        public const string TIME_ZONE = "tz";
        public const string TYPE = "ty";
		public const string USERNAME = "u";
		public const string USER_KEY = "uk";
		public const string USER_ID = "uid";
		public const string USER_DATE = "ud";
		public const string USER_EMAIL = "ue";
		public const string USER_JOINING_DATE = "ujd";
		public const string USER_PASS = "up";
        public const string URL = "url";
        public const string OTHER_USER_ID = "ouid";
        public const string X = "x";
        public const string Y = "y";
        public const string NAME = "n";

        public RequestParameters():base() {
		}
	}
}
