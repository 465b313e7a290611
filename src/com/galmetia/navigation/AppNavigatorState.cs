/*
 * Holds two state codes, NONE (-1) and LOADING (2), which equal the NavState values.
 */
using com.quarevex;

namespace com.galmetia.navigation
{
    public class AppNavigatorState : VGObject
    {
        public const int NONE = -1;
        public const int LOADING = 2;

        public AppNavigatorState():base() {
        }
    }
}
