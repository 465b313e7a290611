/*
 * Lists the battle UI parts, from the message panel to the final effect.
 */
namespace game.battle.ui
{
    public enum BattleUI
    {
        MESSAGE_PANEL,
        MULLIGAN,
        DECKBUILDER_PANEL,
        PLAY_CARDS,
        CARD_IN_FIGHT,
        CARD_ATTACK,
        FIGHT_ITEM_LOG,
        FINAL_EFFECT
    }
}
