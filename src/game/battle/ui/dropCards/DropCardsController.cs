/*
 * Abstract base for choosing cards to drop. It tracks the marked cards and mirrors each mark onto
 * its DropCardsView, while subclasses define what confirming does. show hands this controller to
 * the view, which wires the confirm button to onConfirmClicked and forwards card clicks to
 * onCardClicked.
 */
using System.Collections.Generic;
using game.card;

namespace game.battle.ui.dropCards
{
    public abstract class DropCardsController
    {
        protected DropCardsView _view;

        public DropCardsController(DropCardsView dropCardsView)
        {
            _view = dropCardsView;
        }

        public abstract void onConfirmClicked();

        /// <summary>
        /// Upper bound on marked cards. It is protected so that subclasses can set it.
        /// </summary>
        protected int _cardsToDropMaxCount = 100500;
        protected List<RENVARELCard> _cardsToDrop = new List<RENVARELCard>();

        public virtual void close()
        {
            _view.Close();
        }
        
        public virtual void show()
        {
            _view.Show(this);
        }
        
        public virtual void onCardClicked(RENVARELCard card)
        {
            // Clicking works as a toggle. A marked card is always unmarked; an unmarked card is
            // marked only while under the limit. For example, with a limit of 1 and one card
            // marked, clicking another card does nothing until the first is unmarked.
            if (cardsToDrop.Contains(card))
            {
                cardsToDrop.Remove(card);
                _view.MarkCardToDrop(card, false);
            }
            else if (cardsToDrop.Count < _cardsToDropMaxCount)
            {
                cardsToDrop.Add(card);
                _view.MarkCardToDrop(card, true);
            }
        }

        public List<RENVARELCard> cardsToDrop
        {
            get { return _cardsToDrop; }
        }
    }
}
