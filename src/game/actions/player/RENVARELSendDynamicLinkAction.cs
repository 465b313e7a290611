/*
 * Sends a Firebase dynamic link for the current player and, when the server accepts it, stores the
 * same link on the player. The link is kept in a field between request and reply, since onComplete
 * reads nothing from the reply pack. Failures only write a debug log.
 */
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using UnityEngine;

namespace game.actions.player
{
    public class RENVARELSendDynamicLinkAction : PlayerAction
    {
        string _dynamicLink = string.Empty;

        public RENVARELSendDynamicLinkAction() {}

        public void sendDynamicLinkToServer(string dynamicLink)
        {
            _dynamicLink = dynamicLink;
            _player = Game.Instance.player;
            RequestParameterList parameters = new RequestParameterList();
            parameters.push("a");
            parameters.push(RENVARELActions.SET_DYNAMIC_LINK);
            parameters.push("fdl");
            parameters.push(dynamicLink);

            perform(parameters);
        }

        protected override void onComplete(Pack pack, RequestParameterList parameters)
        {
            Game.Instance.player.DynamicLink = _dynamicLink;
        }

        protected override int onFail(int status, RequestParameterList parameters, Pack pack)
        {
            // An already existing link gets its own log line; the player's DynamicLink is left
            // unchanged in both branches.
            if(status == RENVARELResponseCode.DYNAMIC_LINKS_ALREADY_EXIST)
            {
                Debug.Log("Firebase dynamic link already exist and not updated.");
            }
            else
            {
                Debug.Log("RENVARELSendDynamicLinkAction failed.");
            }
            // Returning processOK keeps link failures from reaching the shared player failure handling.
            return processOK;
        }
    }
}
