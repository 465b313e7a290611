using core.common.user;

namespace core.online.serverLinkedApp.player
{
    /// <summary>
    /// The player being renamed, told how the rename went.
    /// </summary>
    public interface IPlayerRenamer
    {
        User getPlayer();
        void onRenamingSucceed();
        void onRenamingFailed(int status);
    }
}
