/*
 * Navigator whose parent is a MainNavigator, which it also keeps as the handle for clearing. Its
 * two hooks answer true by default, and MainNavigator reads them to decide whether dialogs still
 * need closing.
 */
using com.galmetia.app.common;

namespace com.galmetia.navigation
{
    public class AppNavigator : Navigator {
        protected MainNavigator _mainNavigator;

        public AppNavigator(MainNavigator mainNavigator) : base(mainNavigator) {
            _mainNavigator = mainNavigator;            
        }

        /// <summary>
        /// With this default of true, MainNavigator's close-until-root loop stops before closing
        /// any navigator.
        /// </summary>
        public virtual bool isRootState() {
            return true;
        }
    
        public virtual bool isRootNavigatorActive() {
            return true;
        }

        public virtual void clear() {
            _mainNavigator.closeAllDialogsUntilRoot();
        }

        public MainNavigator mainNavigator {
            get {
                return _mainNavigator;                
            }
        
            set {
                _mainNavigator = value;
            }
        }
    }
}
