/*
 * Empty class with only a no-argument constructor and no state.
 */
using core.common.app.platform.userServices.sso;
using core.common.serverList;

namespace core.common.app.platform.userServices.sso
{
    public class UserKeyRetriever
    {
        public UserKeyRetriever()
        {
        }
    }
}
