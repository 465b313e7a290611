using System;
using System.Collections.Generic;
using game.battle.events.serverEvents;
using game.battle.events.serverEvents.battleEnd;
using game.battle.events.serverEvents.roundEnd;
using game.battle.mode;
using game.card;
using game.data;
using game.battle;
using game.practice.bot;
using game.skill;
using game.skill.effects.discardCard;
using Random = UnityEngine.Random;

namespace game.practice.battle
{
    /// <summary>
    /// The server's battle, played on this device: each side gets the events the server would
    /// send it, gathered until it checks the battle's status. The round's rule is the server's:
    /// the higher stat of the round's determinant wins, the loser loses a HP, the played skills
    /// change HP and draw cards as their effects do, and a side out of HP or cards ends it.
    /// </summary>
    public class ServerBattleReplication
    {
        private SBaseBattlePlayer _self;
        private SBaseBattlePlayer _opponent;
        private BaseBot _bot;
        private bool _isTutorial;
        private int _round;
        private int _determinant;
        private bool _isEnded;

        public void initMatch(SBaseBattlePlayer self, SBaseBattlePlayer opponent)
        {
            init(self, opponent, false);
        }

        /// <summary>
        /// The tutorial's rounds take the determinants in order, so that it plays the same way
        /// each time.
        /// </summary>
        public void initTutorialMatch(SBaseBattlePlayer self, SBaseBattlePlayer opponent)
        {
            init(self, opponent, true);
        }

        private void init(SBaseBattlePlayer self, SBaseBattlePlayer opponent, bool isTutorial)
        {
            _self = self;
            _opponent = opponent;
            _isTutorial = isTutorial;
            _round = 0;
            _isEnded = false;
            _determinant = nextDeterminant();
            _self.drawHandCards();
            _opponent.drawHandCards();
        }

        private int nextDeterminant()
        {
            return _isTutorial ? _round % 3 : Random.Range(0, 3);
        }

        /// <summary>
        /// Both sides learn the match: the player's battle scene loads, the bot gets its hand.
        /// </summary>
        public void startMatch(IBattleResponseReceiver receiver, BaseBot bot)
        {
            _bot = bot;
            var noMulligan = new List<RENVARELCard>();
            bot.onMatchStarted(0, _self.username, _determinant, new List<RENVARELCard>(_opponent.hand), noMulligan, 0);
            receiver.onMatchStarted(0, _opponent.username, _determinant, new List<RENVARELCard>(_self.hand), noMulligan, 0);
        }

        /// <summary>
        /// Hands the side the events gathered for it, which it has now been told.
        /// </summary>
        public void checkBattleStatus(IBattleResponseReceiver receiver)
        {
            var side = sideOf(receiver);
            if (side.battleEvents.Count == 0) return;
            var events = new List<BattleEvent>(side.battleEvents);
            side.clearEvents();
            receiver.onCompleteCheckBattleStatus(events);
        }

        /// <summary>
        /// The card goes to the table and the other side learns it; once both have played, the
        /// round is resolved.
        /// </summary>
        public void playCard(IBattleResponseReceiver receiver, RENVARELCard card)
        {
            var side = sideOf(receiver);
            if (_isEnded || side.isCardPlayed) return;
            side.playCard(card);
            var other = otherOf(side);
            other.addEvent(new OpponentPlayedCardEvent());
            if (other.isCardPlayed)
            {
                resolveRound();
            }
        }

        /// <summary>
        /// The card a skill made the side discard leaves its hand, and the side is answered as
        /// the server's OK answers it.
        /// </summary>
        public void discardCard(IBattleResponseReceiver receiver, IDiscardCardSkillController controller)
        {
            sideOf(receiver).removeCardFromHand(controller.getCardsToDrop()[0]);
            controller.onCompleteDiscardCard();
            checkBattleStatus(receiver);
        }

        public void concedeAction(IBattleResponseReceiver receiver)
        {
            _isEnded = true;
            otherOf(sideOf(receiver)).addEvent(new OpponentSurrenderEvent());
        }

        private void resolveRound()
        {
            foreach (var side in new[] { _self, _opponent })
            {
                side.addEvent(new ShowOpponentCardEvent { Card = otherOf(side).playedCard });
                side.addEvent(new RoundEndEvent());
            }
            double selfStat = stat(_self.playedCard.YoutubeChannelStats, _determinant);
            double opponentStat = stat(_opponent.playedCard.YoutubeChannelStats, _determinant);
            var winner = selfStat > opponentStat ? _self : opponentStat > selfStat ? _opponent : null;
            applySkill(_self, Trigger.ON_PLAY_CARD);
            applySkill(_opponent, Trigger.ON_PLAY_CARD);
            if (winner != null)
            {
                otherOf(winner).decreaseHP();
                applySkill(winner, Trigger.PLAYER_WIN_THIS_TURN);
                applySkill(otherOf(winner), Trigger.PLAYER_LOSE_THIS_TURN);
            }
            applySkill(_self, Trigger.ROUND_RESOLVE);
            applySkill(_opponent, Trigger.ROUND_RESOLVE);

            if (_self.isDead || _opponent.isDead || cardsLeft(_self) == 0 || cardsLeft(_opponent) == 0)
            {
                _isEnded = true;
                _self.addEvent(new SingleBattleEndEvent());
                _opponent.addEvent(new SingleBattleEndEvent());
                return;
            }
            _round++;
            _determinant = nextDeterminant();
            foreach (var side in new[] { _self, _opponent })
            {
                side.onNewRound();
                side.addEvent(new RoundStartEvent(_determinant));
                side.drawCard(true);
            }
        }

        /// <summary>
        /// The card's stat of the determinant, as Battle.performRoundBattle compares it; the server
        /// stand-in compares the same.
        /// </summary>
        public static double stat(YoutubeChannelStats stats, int determinant)
        {
            switch (determinant)
            {
                case DeterminantType.VIDEOS: return stats.Videos;
                case DeterminantType.GROWTH: return stats.Growth;
                default: return stats.Subscribers;
            }
        }

        /// <summary>
        /// The played card's skill, when its trigger comes; a discard is the side's own (discardCard).
        /// </summary>
        private void applySkill(SBaseBattlePlayer side, int trigger)
        {
            var other = otherOf(side);
            applySkill(side.playedCard.Info.skill, trigger, hp => side.Hp += hp, hp => other.Hp += hp,
                () => side.drawCard(true), isOpponent => { });
        }

        /// <summary>
        /// The skill's part of the round rule, which the server stand-in shares: when its trigger
        /// comes, it changes the owner's and the other side's HP, makes the owner draw, or makes
        /// the owner (or, with isOpponent, the other side) discard, as the skill's effect does.
        /// </summary>
        public static void applySkill(int skill, int trigger, Action<int> changeOwnerHp, Action<int> changeOtherHp,
            Action draw, Action<bool> discard)
        {
            switch (skill)
            {
                case Skills.DEAL_DAMAGE_OPPONENT_ON_PLAY_CARD when trigger == Trigger.ON_PLAY_CARD:
                case Skills.DEAL_DAMAGE_OPPONENT_ON_WIN when trigger == Trigger.PLAYER_WIN_THIS_TURN:
                    changeOtherHp(-1);
                    break;
                case Skills.HEAL_ON_PLAY_CARD when trigger == Trigger.ON_PLAY_CARD:
                case Skills.HEAL_ON_WIN when trigger == Trigger.PLAYER_WIN_THIS_TURN:
                    changeOwnerHp(1);
                    break;
                case Skills.DEAL_DAMAGE_ALL_PLAYERS_ON_WIN when trigger == Trigger.PLAYER_WIN_THIS_TURN:
                case Skills.DEAL_DAMAGE_ALL_PLAYERS_ON_LOSE when trigger == Trigger.PLAYER_LOSE_THIS_TURN:
                    changeOwnerHp(-1);
                    changeOtherHp(-1);
                    break;
                case Skills.DRAW_CARD_AND_DISCARD_ONE_ON_ROUND_RESOLVE when trigger == Trigger.ROUND_RESOLVE:
                    draw();
                    discard(false);
                    break;
                case Skills.DRAW_EXTRA_CARD_ON_WIN when trigger == Trigger.PLAYER_WIN_THIS_TURN:
                    draw();
                    break;
                case Skills.OPPONENT_DISCARD_CARD_ON_YOU_WIN when trigger == Trigger.PLAYER_WIN_THIS_TURN:
                    discard(true);
                    break;
            }
        }

        private static int cardsLeft(SBaseBattlePlayer side)
        {
            return side.cardsOnHandCount + side.cardsLeftInDeck;
        }

        private SBaseBattlePlayer sideOf(IBattleResponseReceiver receiver)
        {
            return receiver == _bot ? _opponent : _self;
        }

        private SBaseBattlePlayer otherOf(SBaseBattlePlayer side)
        {
            return side == _self ? _opponent : _self;
        }
    }
}
