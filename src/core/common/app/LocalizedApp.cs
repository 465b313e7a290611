/*
 * Adds nothing to ExtendedApp beyond an empty constructor.
 */
namespace core.common.app
{
    public class LocalizedApp : ExtendedApp
    {
        //----------------------------------
        //  Constructor
        //----------------------------------
        public LocalizedApp()
        { }

    }
}
