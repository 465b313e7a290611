/*
 * Holds the action code string for debug log requests.
 */
namespace core.online.serverLinkedApp.actions
{
    public class GalmetiaActions
    {
        public const string DEBUG_LOG = "dbgl";
    }
}
