using core.common.app.platform.userServices.responses;
using core.common.app.platform.userServices.sso;
using core.common.serverList;
using core.common.serverList.events;

namespace core.common.app.platform.userServices.sso
{
    /// <summary>
    /// Has no members apart from an empty constructor.
    /// </summary>
    public class UserKeyRetriever
    {
        public UserKeyRetriever()
        {
        }
    }
}
