/*
 * Sends the debug crash action for the current game player with the message under "m". The same
 * message is then written to the Unity error log once the request has been handed to perform.
 */
using com.galmetia.net.requests;
using game.actions.player;
using UnityEngine;

namespace game.actions.debug
{
    /// <summary>
    /// This action kills the server hardly.
    /// </summary>
    public class CrashServerWithMessageAction : PlayerAction
    {
        public CrashServerWithMessageAction()
        {
        }

        public void send(string message)
        {
            this._player = Game.Instance.player;

            RequestParameterList parameters = new RequestParameterList();

            parameters.push(ActionMark); parameters.push(RENVARELActions.CRASH_WITH_MESSAGE);

            parameters.pushPair("m", message);

            this.perform(parameters);

            Debug.LogError(message);
        }
    }
}
