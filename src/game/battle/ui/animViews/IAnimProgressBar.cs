/*
 * A bar set to a current and maximum value, then moved to targets, animated by default.
 */
namespace game.battle.ui.animViews
{
    public interface IAnimProgressBar
    {
        void Initialize(int currentValue, int maxValue);
        void SetTargetValue(int target, bool withAnim = true);
    }
}
