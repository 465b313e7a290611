// Stand-in for the game's server: the dynamic link a player's app was opened through, kept on the
// account once.
using com.galmetia.utils.serialization;
using game.actions;

namespace Server
{
    public partial class GameServer
    {
        public const int DYNAMIC_LINK_ALREADY_SET = 107;

        private void RegisterDynamicLinkActions()
        {
            _actions[RENVARELActions.SET_DYNAMIC_LINK] = SetDynamicLink;
        }

        /// <summary>
        /// sdl: keeps the link (fdl) on the account, unless it holds one already (107).
        /// </summary>
        private Pack SetDynamicLink(Request request)
        {
            if (request.Account.DynamicLink != "")
                throw new Failure(DYNAMIC_LINK_ALREADY_SET);
            request.Account.DynamicLink = request["fdl"];
            return null;
        }
    }
}
