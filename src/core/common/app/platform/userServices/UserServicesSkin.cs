using UnityEngine;
using com.galmetia.navigation;
using com.galmetia.gui.menu;
using com.quarevex.display;
using core.common.app.platform.userServices.sso;

namespace core.common.app.platform.userServices
{
    /// <summary>
    /// The look of the user services: the service icon and the dialogs. A scene object; the last
    /// one awoken is the instance.
    /// </summary>
    public class UserServicesSkin : MonoBehaviour
    {
        public static UserServicesSkin instance;

        private void Awake()
        {
            instance = this;
        }

        public VGSprite getUserServiceIcon()
        {
            return new VGSprite();
        }

        public AskUsePlayerDialog getAskUsePlayerDialog(SSONotFirstStartNavigator navigator)
        {
            return new AskUsePlayerDialog(navigator);
        }
    }

    /// <summary>
    /// Asks whether to switch to the account found on the sign-on service.
    /// </summary>
    public class AskUsePlayerDialog : Menu
    {
        public AskUsePlayerDialog(Navigator navigator) : base(navigator)
        {
        }

        public PlatformUserData player { get; set; }
    }
}
