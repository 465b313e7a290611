/*
 * Integer navigator states; a Navigator starts at NONE (-1), and close() resets its state to NONE.
 */
using com.quarevex;

namespace com.galmetia.navigation
{
    public class NavState : VGObject {
        public const int NONE = -1;
        public const int MAIN_MENU = 0;
        public const int GAMEPLAY = 1;
        public const int LOADING = 2;
        public const int SPLASH = 4;
        public const int EXIT_DIALOG = 5;
        public const int NETWORK_ERROR = 404;
    }
}
