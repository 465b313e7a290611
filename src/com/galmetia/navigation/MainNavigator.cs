/*
 * Top navigator that owns the app navigator and unwinds open navigators back to root.
 * closeAllDialogsUntilRoot first closes the active navigator's menus when the active navigator is
 * this one or the app navigator, or when the app navigator reports root activity. It then keeps
 * closing whichever navigator is active until the app navigator reports a root or loading state,
 * or this navigator's state is NONE.
 */
using com.galmetia.app.common;
using com.galmetia.gui.menu;

namespace com.galmetia.navigation
{
    public class MainNavigator : Navigator {
        private AppNavigator _appNavigator;

        /// <summary>
        /// A null parent makes this navigator the one that stores the active-navigator field,
        /// because the setter writes only to a navigator without a parent.
        /// </summary>
        public MainNavigator(App app) : base(null) {
            //generate appNavigator
            _appNavigator = app.generateAppNavigator(this);

            isRoot = true;
        }

        public override void De() {
            base.De();
        }
        
        public void closeAllDialogsUntilRoot() {
            if (isRootNavigator()) {
                activeNavigator.closeAllMenus(false);
            }
            // Each close pops the active navigator and hands activity to its parent, so the loop
            // walks down the open navigators. The null check ends the loop once nothing is active.
            while (!isRootState()) {
                if (activeNavigator == null) {        
                    break;
                }
                else {
                    activeNavigator.close();
                }
            }
        }

        private bool isRootNavigator() {
            Navigator activeNav = activeNavigator;
            return activeNav == this || activeNav == _appNavigator || _appNavigator.isRootNavigatorActive();
        }

        private bool isRootState() {
            return _appNavigator.isRootState() || _appNavigator.state == AppNavigatorState.LOADING || _state == NavState.NONE;
        }
        
        public AppNavigator appNavigator {
            get {
                return _appNavigator;
            }
        }
    }
}
