/*
 * The four states a lobby chest can be in.
 */
namespace game.UI.lobby
{
    public enum ChestProgressState
    {
        Empty,
        Locked,
        WaitingUnlock,
        Opened
    }
}
