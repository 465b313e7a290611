/*
 * Sends one request marking a player suspended, carrying the action code, the player's key under
 * "uk" and the app version number under "clv". No reply handling is overridden, so base MAction
 * behaviour applies.
 */
using core.common.app.platform;
using com.galmetia.net;
using com.galmetia.net.requests;
using com.galmetia.app.common;
using com.galmetia.utils.serialization;

namespace core.online.serverLinkedApp.actions
{

    public class MarkPlayerSuspended : MAction
    {
        public MarkPlayerSuspended()
        {
        }

        public void mark(PlatformBindedUser player)
        {
            RequestParameterList parameterList = new RequestParameterList();

            parameterList.push("a"); parameterList.push("mps");

            parameterList.push("uk");
            parameterList.push(player.key);

            parameterList.push("clv");
            parameterList.pushInt(App.config.appVersionInt);

            this.perform(parameterList);
        }
    }
}
