/*
 * Tells the server that the given player has finished the tutorial. The player is stored first
 * because PlayerAction.perform reads its key. No reply handling is overridden, so success and
 * failure go through PlayerAction and MAction.
 */
using game.player;
using com.galmetia.app.common;
using com.galmetia.net.requests;
using com.galmetia.utils.serialization;
using game.UI;
using I2.Loc;
using game.actions.player;

namespace game.actions.tutorial {

    public class FinishTutorialAction : PlayerAction {

        ///////////////////////////////////////////////////////////////////////

        public FinishTutorialAction() {}

        ///////////////////////////////////////////////////////////////////////

        public void perform(RENVARELPlayer player) {
            _player = player;
            RequestParameterList parameters = new RequestParameterList();
            parameters.push("a");
            parameters.push(RENVARELActions.FINISH_TUTORIAL);
            // base.perform is PlayerAction.perform, which adds the key and client version before
            // sending.
            base.perform(parameters);
        }
    }
}
