/*
 * Base for chest requests. packParameters stores the chest and player for the reply handlers and
 * starts a parameter list with the action code and the chest's slot; subclasses add more
 * parameters and call perform.
 */
using com.galmetia.net.requests;
using game.actions.player;
using game.chest;
using game.player;

namespace game.actions.chest
{
    public class ChestAction : PlayerAction
    {
        protected PlayerChest _chest;

        public ChestAction()
        {
        }

        protected RequestParameterList packParameters(string action, PlayerChest chest, RENVARELPlayer player)
        {
            this._chest = chest;
            this._player = player;

            RequestParameterList parameters = new RequestParameterList();

            parameters.push(ActionMark); parameters.push(action);

            parameters.push(RENVARELRequestParameters.CHEST_SLOT);
            parameters.pushInt(chest.Slot);

            return parameters;
        }
    }
}
