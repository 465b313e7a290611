namespace game.deck
{
    /// <summary>
    /// Whether a card may go into the deck, or which limit it breaks.
    /// </summary>
    public enum DeckResponseCode
    {
        OK,
        CARDS_IN_DECK_LIMIT,
        DETERMINANT_IN_DECK_LIMIT,
        SKILL_IN_DECK_LIMIT,
        YOUTUBERS_IN_DECK_LIMIT
    }
}
