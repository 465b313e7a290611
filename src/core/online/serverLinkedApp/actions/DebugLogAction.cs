/*
 * Sends one debug log line to the server as action "dbgl", with the class name, message, OS id,
 * platform id and app version as named pairs. The constructor clears the inherited _showErrors
 * flag. No onComplete or onFail override is defined here, so replies get the inherited handling.
 */
using com.galmetia.app.common;
using com.galmetia.net;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using com.quarevex;
using core.common.app.platform.userServices;
using core.common.user;
using core.online.auth.key;
using core.common.serverList;
using core.common.player;

namespace core.online.serverLinkedApp.actions
{
	public class DebugLogAction : MAction
    {
        public DebugLogAction()
        {
            _showErrors = false;
        }

        public void log(string classname, string message)
        {
            var parameters = new RequestParameterList();
            parameters.push("a");
            parameters.push("dbgl");
            parameters.pushPair("dbglcn", classname);
            parameters.pushPair("m", message);
            parameters.pushPairInt("oi", VGSystem.getOS());
            parameters.pushPairInt("pl", VGSystem.getPlatformID());
            parameters.pushPairInt("clv", App.config.appVersionInt);
            perform(parameters);
        }
    }
}
