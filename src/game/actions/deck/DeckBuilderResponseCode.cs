/*
 * Deck builder failure statuses; 100 to 103 also appear in RENVARELResponseCode, so they carry
 * this meaning only for deck actions.
 */
namespace game.actions.deck
{
    public class DeckBuilderResponseCode
    {
        public const sbyte CARDS_IN_DECK_LIMIT = 100;
        public const sbyte YOUTUBERS_IN_DECK_LIMIT = 101;
        public const sbyte DETERMINANT_IN_DECK_LIMIT = 102;
        public const sbyte INVALID_DECK = 103;
    }
}
