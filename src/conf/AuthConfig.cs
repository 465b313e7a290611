/*
 * Holds one compile-time flag, RALLEDOR_AUTH_ENABLED, fixed at false.
 */
namespace conf
{
    public class AuthConfig
    {
        public const bool RALLEDOR_AUTH_ENABLED = false;
    }
}
