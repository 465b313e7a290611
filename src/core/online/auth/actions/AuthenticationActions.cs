/*
 * Short action codes sent as the value of the "a" request parameter. init has an empty body.
 */
namespace core.online.auth.actions
{
    public class AuthenticationActions
    {
        public const string LOGIN = "l";
        public const string REGISTER_USER = "ru";
        public const string MARK_PLAYER_SUSPENDED = "mps";
        public const string GET_SERVERS_LIST = "gsla";
        public const string RENAME_PLAYER = "rnp";
        public const string LOAD_PLAYER = "lpac";

        public static void init()
        {
        }
    }
}
