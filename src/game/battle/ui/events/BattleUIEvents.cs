/*
 * String event names for the app event processor; ON_HP_ANIMATED is raised by
 * PlayerInfoView.updateHP.
 */
namespace game.battle.ui.events
{
    public class BattleUIEvents
    {
        public const string ON_HP_ANIMATED = "on_hp_bar_animated";
        public const string ON_SELF_CARD_PLACED = "on_self_card_placed";
    }
}
