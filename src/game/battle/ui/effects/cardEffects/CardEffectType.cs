/*
 * Two card effects: disappearing into the deck and showing a shadow.
 */
namespace game.battle.ui.effects.cardEffects
{
    public enum CardEffectType
    {
        DisappearInDeck,
        ShowShadow
    }
}
