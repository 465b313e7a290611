/*
 * Requests for the URL keyed by ActionUrlKey.REALM get an "L" parameter carrying the app's
 * lpacDate before the base class sends them. Custom messages are ignored, and redirects go to
 * ServerLinkedApp.redirectUser.
 */
using com.galmetia.net;
using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.galmetia.net.updatableUrl;

namespace core.online.serverLinkedApp
{
    public class MMOAction : UpdatableUrlAction
    {
        public MMOAction() : base(null)
        {
        }
        protected override void perform(RequestParameterList parameters)
        {
            // App.instance() is cast with as, so if the running app is not a ServerLinkedApp, app
            // is null here.
            ServerLinkedApp app = App.instance() as ServerLinkedApp;
            parameters.push("L"); parameters.push(app.lpacDate);

            base.perform(parameters);
        }

        public override int getUrlKey()
        {
            return ActionUrlKey.REALM;
        }

        /// <summary>
        /// Left empty, so custom server messages for this action have no effect.
        /// </summary>
        protected override void onCustomMessage(string text, RequestParameterList parameters)
        {
        }

        protected override void redirectUser()
        {
            ServerLinkedApp app = App.instance() as ServerLinkedApp;
            app.redirectUser();
        }
    }
}
