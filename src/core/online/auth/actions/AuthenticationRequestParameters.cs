/*
 * Name of the parameter that LoginAction sends with value "1" to force user selection.
 */
namespace core.online.auth.actions
{
    public class AuthenticationRequestParameters
    {
        public const string FORCE_SELECT_USER = "a_fcu";
    }
}
