/*
 * Plain data that a deck row displays, copied from a card.
 */
using game.battle;

namespace game.deckBuilder
{
    public class DeckItemModel
    {
        public string YoutuberName;
        public int Type;
        public int DeterminantType;
        public int DeterminantValue;
    }
}
