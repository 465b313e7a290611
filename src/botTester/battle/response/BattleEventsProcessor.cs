/*
 * Applies server battle events to the bot's Battle in list order. A round start begins a new
 * round, which in TBattleManager plays a card. A round end resolves the round, and a draw adds a
 * card to the hand. Revealed opponent cards and bonus determinants update state, and a critical
 * timeout or rating update ends the battle. Other event types are ignored.
 */
using game.battle;
using game.battle.events.serverEvents;
using game.battle.events.serverEvents.roundEnd;
using game.card;
using System.Collections.Generic;

namespace botTester.battle.response
{
    public class BattleEventsProcessor
    {
        private BotEnvironment _environment;
        private Battle _battle;

        public BattleEventsProcessor(BotEnvironment environment, Battle battle)
        {
            _environment = environment;
            _battle = battle;
        }

        public void processEvents(List<BattleEvent> events)
        {
            foreach (BattleEvent serverEvent in events)
            {
                performEvent(serverEvent);
            }
        }

        private void performEvent(BattleEvent bEvent)
        {
            switch (bEvent.type)
            {
                case BattleEvents.ROUND_START:
                    onRoundStartEvent(bEvent);
                    break;
                case BattleEvents.ROUND_END:
                    _battle.performRoundBattle();
                    break;
                case BattleEvents.DRAW_CARD:
                    onDrawCardEvent(bEvent);
                    break;
                case BattleEvents.SHOW_OPPONENT_CARD:
                    showOpponentCard(bEvent);
                    break;
                case BattleEvents.CARD_GET_BONUS_DETERMINANT:
                    onCardGetBonus(bEvent);
                    break;
                // A critical timeout and a rating update both end the battle the same way.
                case BattleEvents.CRITICAL_TIME_OUT:
                case BattleEvents.RATING_UPDATE:
                    _battle.onBattleEnd();
                    break;
            }
        }

        private void onRoundStartEvent(BattleEvent bEvent)
        {
            // Relies on a ROUND_START event being a RoundStartEvent; otherwise the cast yields
            // null and the next line throws.
            RoundStartEvent roundStartEvent = bEvent as RoundStartEvent;
            // The round start time is the local timer when the event is processed, not a server
            // value.
            _battle.startNewRound(roundStartEvent.roundDeterminant, com.quarevex.VGSystem.getTimer());
        }

        private void onCardGetBonus(BattleEvent bEvent)
        {
            RandomCardGetsBonusDeterminantEvent bonusEvent = bEvent as RandomCardGetsBonusDeterminantEvent;
            BattlePlayerHand hand = _battle.Player.hand;
            // Finds the hand card that Equals the server card and copies only its bonus; only the
            // first match is updated, and with no match the hand is unchanged.
            foreach (RENVARELCard card in hand.getCards())
            {
                if (card.Equals(bonusEvent.ServerCard))
                {
                    card.determinantBonus = bonusEvent.ServerCard.determinantBonus;
                    break;
                }
            }
        }

        private void onDrawCardEvent(BattleEvent bEvent)
        {
            DrawCardBattleEvent drawEvent = bEvent as DrawCardBattleEvent;
            // A new card is built from the event's type and serial number rather than taken from
            // the event.
            RENVARELCard card = new RENVARELCard(drawEvent.CardType, drawEvent.SerialNumber);
            _battle.Player.drawCard(card);
        }

        private void showOpponentCard(BattleEvent bEvent)
        {
            ShowOpponentCardEvent opponentCardEvent = bEvent as ShowOpponentCardEvent;
            _battle.onOpponentPlayed(opponentCardEvent.Card);
        }
    }
}
