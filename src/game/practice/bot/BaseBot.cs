using System.Collections.Generic;
using game.battle;
using game.battle.events.serverEvents;
using game.battle.events.serverEvents.battleEnd;
using game.battle.mode;
using game.card;
using game.data;
using game.player;
using game.tutorial.battle;

namespace game.practice.bot
{
    /// <summary>
    /// The opponent of a battle played on this device, ticked by its mode. It has no player of
    /// its own, which tells the mode a move is the bot's. It checks the battle each tick and,
    /// once the other side has played, plays its own card for the round. This one is the
    /// tutorial's bot: it plays the catalogue's tutorial bot deck in order.
    /// </summary>
    public class BaseBot : IBattleResponseReceiver
    {
        protected BattlePlayerMode _mode;
        protected readonly List<RENVARELCard> _hand = new List<RENVARELCard>();
        private bool _isInMatch;
        private bool _mustPlay;
        private int _round;

        public BaseBot(BattlePlayerMode mode)
        {
            _mode = mode;
        }

        public RENVARELPlayer player
        {
            get { return null; }
        }

        public Room room
        {
            get { return null; }
        }

        public virtual void tick()
        {
            if (!_isInMatch) return;
            _mode.checkBattleStatus(this);
            if (_mustPlay)
            {
                _mustPlay = false;
                _round++;
                var card = nextCard(_round);
                if (card != null)
                {
                    _mode.playCard(this, card, _round);
                }
            }
        }

        protected virtual RENVARELCard nextCard(int round)
        {
            var types = RENVARELEngineCOP.instance.tutorialBotDeckInfos;
            return round <= types.Count ? new TutorialRENVARELCard(types[round - 1]) : null;
        }

        public void onMatchStarted(int roomId, string opponentName, int determinant, List<RENVARELCard> cards, List<RENVARELCard> mulligan, int timeFromStart)
        {
            _isInMatch = true;
            _mustPlay = false;
            _round = 0;
            _hand.Clear();
            _hand.AddRange(cards);
        }

        public void onCompleteCheckBattleStatus(List<BattleEvent> events)
        {
            foreach (var battleEvent in events)
            {
                if (battleEvent is OpponentPlayedCardEvent)
                {
                    _mustPlay = true;
                }
                else if (battleEvent is DrawCardBattleEvent draw)
                {
                    _hand.Add(new RENVARELCard(draw.CardType, draw.SerialNumber));
                }
                else if (battleEvent is SingleBattleEndEvent || battleEvent is OpponentSurrenderEvent)
                {
                    _isInMatch = false;
                }
            }
        }

        public void onEndedWithError(int errorCode)
        {
            _isInMatch = false;
        }

        public void onErrorClosed()
        {
        }
    }
}
