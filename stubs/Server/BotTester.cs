// Stand-in for the game's server: the bot tester's registration (dm_rdist), which makes a new
// account as the guest login does.
using botTester.actions;

namespace Server
{
    public partial class GameServer
    {
        private void RegisterBotTesterActions()
        {
            _actions[TestActions.RALLEDOR_REGISTER_ON_DISTRIB] = GuestLogin;
        }
    }
}
