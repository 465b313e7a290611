/*
 * Builds a deck-list row for a card. The constructor copies the card's youtuber name, determinant
 * type and value, and card type into a new DeckItemModel and hands it to the prefab's
 * DeckItemView, which draws it once.
 */
using game.card;
using UnityEngine;

namespace game.deckBuilder.itemView
{
    public class DeckItem : ViewItem
    {
        private DeckItemView _view;
        private DeckItemModel _model;
        
        public DeckItem(GameObject deckObject, RENVARELCard card) : base(deckObject, card)
        {
            _view = deckObject.GetComponent<DeckItemView>();
            _model = new DeckItemModel
            {
                YoutuberName = card.YoutuberInfo.YoutuberName,
                DeterminantType = card.Info.determinantType,
                DeterminantValue = card.Info.determinantValue,
                Type = card.Type
            };
            _view.SetModel(_model);
        }
    }
}
