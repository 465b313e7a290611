/*
 * The two horizontal directions SwipeDetector reports.
 */
namespace game.UI.swipe
{
    public enum SwipeDirection
    {
        Left,
        Right
    }
}
