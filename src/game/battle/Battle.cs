/*
 * Holds the state of one two-player card battle and resolves each round by comparing the two
 * played cards on the stat chosen by the current determinant. Server events are queued through
 * addBattleEvent and performed in tick. The navigator's Update calls tick, which also asks the
 * request handler for the battle status at most once every two seconds until the battle has ended.
 * A round runs in this order: playCard and onOpponentPlayed (reveal skills), then
 * performRoundBattle (round winner, skills, hp loss, end checks), then startNewRound, which resets
 * the per-round state. The UI reads the winner, the round winner and the ended flag after these
 * calls.
 */
using System;
using System.Collections.Generic;
using com.galmetia.app.common;
using com.quarevex;
using game.battle.events.serverEvents;
using game.card;
using game.UI.dialogs;
using game.utils;

namespace game.battle
{
    public class Battle
    {
        /// <summary>
        /// Minimum gap in milliseconds between status polls in checkUpdate, measured against
        /// VGSystem.getTimer.
        /// </summary>
        protected const int CHECK_BATTLE_STATUS_DELAY = 2000;

        /// <summary>
        /// Time of the last status poll. It stays -1 until the first poll.
        /// </summary>
        protected int _lastUpdateTime = -1;
        private BattleNavigator _navigator;
        private BattlePlayer _player;
        private BattlePlayer _opponent;
        /// <summary>
        /// The round winner and loser are set together and are both null after a drawn round and
        /// after startNewRound. isRoundDraw relies on both being null.
        /// </summary>
        private BattlePlayer _roundWinner;
        private BattlePlayer _roundLoser;
        /// <summary>
        /// Stays null until a result is decided. A battle that ends with it still null counts as a
        /// draw in isBattleDraw.
        /// </summary>
        private BattlePlayer _winner;
        /// <summary>
        /// Server events wait here until tick performs them in order.
        /// </summary>
        private Queue<BattleEvent> _battleEvents = new Queue<BattleEvent>();
        private bool _isBattleEnded;
        protected game.battle.mode.BattleRequestHandler _requestHandler;
        private game.battle.mode.BattleModeType _battleMode;

        /// <summary>
        /// Starts at 1 and is increased by startNewRound. It is sent to the request handler with
        /// each played card.
        /// </summary>
        protected int _round = 1;
        /// <summary>
        /// -1 until a determinant is set. A value that matches no case in performRoundBattle leaves
        /// the round winner as it was, which is null after startNewRound.
        /// </summary>
        private int _determinant = -1; 
        private timer.TimeController _timeController;
        private DeterminantManager _determinantManager = new DeterminantManager();

        /// <summary>
        /// Used with the current timer to report the battle's length in seconds to analytics.
        /// </summary>
        private int _battleStartTime;


         /// <summary>
         /// The request handler and battle mode come from the running Game, so App must already
         /// hold a Game when a Battle is built.
         /// </summary>
         public Battle(BattlePlayer player, BattlePlayer opponent)
         {
             _player = player;
             _opponent = opponent;
             Game game = App.instance() as Game;
             _requestHandler = game.battleRequestHandler;
            _timeController = new timer.TimeController(this);
             _battleMode = _requestHandler.BattleMode;

             _battleStartTime = VGSystem.getTimer();
         }

        public BattleNavigator BattleNavigator
         {
             get { return _navigator; }
             set { _navigator = value; }
         }

         public game.battle.mode.BattleModeType BattleMode
         {
             get { return _battleMode; }
         }

        //---------------------------
        //Battle event's managment

        public void addBattleEvent(BattleEvent bEvent)
         {
             _battleEvents.Enqueue(bEvent);
         }

         /// <summary>
         /// The loop rechecks Count, so events queued while another event is being performed still
         /// run in the same tick.
         /// </summary>
         public void tick()
         {
             while (_battleEvents.Count > 0)
             {
                 BattleEvent bEvent = _battleEvents.Dequeue();
                 bEvent.perform();
             }

             checkUpdate();
         }

         /// <summary>
         /// Example: with the last poll at 10000 ms, a tick at 12001 ms gives 2001 &gt; 2000 and
         /// polls again. No polling happens once the battle has ended.
         /// </summary>
         protected virtual void checkUpdate()
         {
             if (VGSystem.getTimer() - _lastUpdateTime > CHECK_BATTLE_STATUS_DELAY && !isBattleEnded())
             {
                 _lastUpdateTime = VGSystem.getTimer();
                 _requestHandler.checkBattleStatus();
             }
         }

         //---------------------------
         //battle logic

        public void performRoundBattle()
        {
            RENVARELCard yourCard = _player.playedCard;
            RENVARELCard opponentCard = _opponent.playedCard;
            // The determinant picks which stat of the two played cards is compared. Long stats
            // pass through the overload that widens them to double.
            switch (_determinant)
            {
                case DeterminantType.VIDEOS:
                    {
                        findRoundWinner(yourCard.YoutubeChannelStats.Videos, opponentCard.YoutubeChannelStats.Videos);
                    }
                    break;
                case DeterminantType.GROWTH:
                    {
                        findRoundWinner(yourCard.YoutubeChannelStats.Growth, opponentCard.YoutubeChannelStats.Growth);
                    }
                    break;
                case DeterminantType.SUBSCRIBERS:
                    {
                        findRoundWinner(yourCard.YoutubeChannelStats.Subscribers, opponentCard.YoutubeChannelStats.Subscribers);
                    }
                    break;
            }

            // Combo skills run after the round winner is chosen and before onCardsPlayed takes hp,
            // the player's skill first.
            processSkill(SkillTrigger.COMBO, _player);
            processSkill(SkillTrigger.COMBO, _opponent);

            // onCardsPlayed must come first so the hp loss is counted before onRoundEnd checks for
            // deaths.
            onCardsPlayed();
            onRoundEnd();
        }

        void findRoundWinner(long yourStat, long opponentStat)
        {
            findRoundWinner((double)yourStat, (double)opponentStat);
        }

         /// <summary>
         /// Equal stats are a draw and clear both round slots. For example, 600 against 500 makes
         /// the player the winner, and 500 against 500 is a draw.
         /// </summary>
         void findRoundWinner(double yourStat, double opponentStat)
        {
            UnityEngine.Debug.Log("------>>>>>>Your stat=" + yourStat + " opp stat="+opponentStat);
             if (yourStat > opponentStat)
             {
                 UnityEngine.Debug.Log("You won");
                _roundWinner = _player;
                 _roundLoser = _opponent;
             }
             else if (yourStat == opponentStat)
             {
                _roundWinner = null;
                _roundLoser = null;
                UnityEngine.Debug.Log("draw");
            }
             else
             {
                UnityEngine.Debug.Log("You lose");
                _roundWinner = _opponent;
                _roundLoser = _player;
             }
         }

         void onCardsPlayed()
         {
             RENVARELCard yourCard = _player.playedCard;
             RENVARELCard opponentCard = _opponent.playedCard;
            // A drawn round costs no hp. Otherwise the loser loses one hp, and then the winner's
            // WIN skill and the loser's LOSE skill run.
            if (_roundWinner != null)
            {
                _roundLoser.hp--;  

                processSkill(SkillTrigger.WIN, _roundWinner);
                processSkill(SkillTrigger.LOSE, _roundLoser);
            }
         }


        /// <summary>
        /// If both sides are dead, _winner is left as it is, which normally means a draw. If one
        /// side is dead, the other side wins. Otherwise the battle ends only when a side has run
        /// out of cards. changeDeterminantProgress runs in every case, even after the battle ends.
        /// </summary>
        void onRoundEnd()
        {
            if (_player.isDead() && _opponent.isDead())
            {
                onBattleEnd();
            }
            else if (_player.isDead() || _opponent.isDead())
            {
                _winner = _player.isDead() ? _opponent : _player;
                onBattleEnd();
            }
            else if (!checkCardsLeft())
            {
                onBattleEnd();
            }

            changeDeterminantProgress();
        }

        public void onOpponentSurrendered()
        {
            setWinner(_player);
        }

        /// <summary>
        /// Sets the opponent as winner and reports a concede to analytics. It does not call
        /// onBattleEnd, so isBattleEnded stays false here.
        /// </summary>
        public void onConcede()
        {
            _winner = _opponent;
            AnalyticsTrackBattle(_winner == _player, true);
        }

        private void setWinner(BattlePlayer player)
        {
            _winner = player;
            onBattleEnd();
        }

        /// <summary>
        /// Any winnerId other than the local player's id makes the opponent the winner. Without a
        /// winner, _winner keeps its current value.
        /// </summary>
        public void onBattleTimedOut(bool haveWinner, int winnerId)
        {
            if (haveWinner)
            {
                _winner = _player.player.id == winnerId ? _player : _opponent;
            }

            onBattleEnd();
        }

        /// <summary>
        /// Setting the flag stops checkUpdate polling and the navigator's calls to tick. One custom
        /// event is then sent: winner, loser, or draw when _winner is neither player.
        /// </summary>
        public void onBattleEnd()
        {
            _isBattleEnded = true;

            bool isWinner = (_winner == _player);

            AnalyticsTrackBattle(isWinner, false);

            if (isWinner)
                Game.Instance.SdksAggregator.trackCustomEvent("battle_winner");
            else if (_winner == _opponent)
                Game.Instance.SdksAggregator.trackCustomEvent("battle_loser");
            else
                Game.Instance.SdksAggregator.trackCustomEvent("battle_draw");
        }

        /// <summary>
        /// Example: a battle started at 5000 ms and ending at 95000 ms gives 90 seconds. Tutorial
        /// battles report nothing, and the PvP tracker always gets -1 as its first argument.
        /// </summary>
        public void AnalyticsTrackBattle(bool isWinner, bool isConcede)
        {
            double currentTimer = VGSystem.getTimer();
            double battleTime = (currentTimer - _battleStartTime) / VGSystem.MILLISECONDS_IN_SECOND;      
            
            switch (_battleMode)
            {
                case mode.BattleModeType.Single:
                    RENVARELAnalyticsTracker.Instance.BattlePracticeTracker(isWinner, battleTime); 
                    break;
                case mode.BattleModeType.Multi:
                    bool isRealUser = !_opponent.isBot();
                    RENVARELAnalyticsTracker.Instance.BattlePvpTracker(-1, isRealUser, isWinner, isConcede, battleTime);
                    break;
                case mode.BattleModeType.Tutorial: 
                    break;
            }
        }

         /// <summary>
         /// Counts deck plus hand for each side. If both sides still have cards, the battle
         /// continues. If only one side has cards, that side wins. If neither has cards, the side
         /// with more hp wins, for example 7 against 5 gives the player the win, and equal hp
         /// leaves _winner null.
         /// </summary>
         bool checkCardsLeft()
         {
            int cardsLeftCountYour = _player.cardsLeft();
            int cardsLeftCountOpponent = _opponent.cardsLeft();
            if (cardsLeftCountYour > 0 && cardsLeftCountOpponent > 0)
            {
                return true;
            }
            else
            {
                if (cardsLeftCountYour > 0 || cardsLeftCountOpponent > 0)
                {
                    _winner = cardsLeftCountYour > 0 ? _player : _opponent;
                }
                else if (_player.hp != _opponent.hp)
                {
                    _winner = _player.hp > _opponent.hp ? _player : _opponent;
                }
                return false;
            }
         }
        
         //методы battle
         //-------------------
         //--играющие фазы--//

         public virtual void playCard(RENVARELCard card)
         {
             _player.playCard(card);
             _requestHandler.playCard(card, _round);
             processSkill(SkillTrigger.REVEAL, _player);
         }

         /// <summary>
         /// Removes an unnamed card from the opponent's hand, then records the revealed card so its
         /// REVEAL skill can run.
         /// </summary>
         public void onOpponentPlayed(RENVARELCard card)
         {
            _opponent.playCard();
            _opponent.playedCard = card;
            processSkill(SkillTrigger.REVEAL, _opponent);
         }

        public void performConcede()
        {
            _requestHandler.performConcede();
        }

        /// <summary>
        /// Clears the played cards and round results, increases the round, restarts the round timer
        /// and lets the opponent draw.
        /// </summary>
        public virtual void startNewRound(int newDeterminant, int roundStartTime)
         {
            UnityEngine.Debug.Log("ROUND determinant="+DeterminantType.getNameByType(newDeterminant));
             _determinant = newDeterminant;

             _player.playedCard = null;
             _opponent.playedCard = null;

             _roundWinner = null;
             _roundLoser = null;

             _round++;
            timeController.onRoundStart(roundStartTime);
            drawCards();
        }

        /// <summary>
        /// Only the opponent draws here, with a null card, and only while its deck count is above
        /// zero.
        /// </summary>
        private void drawCards()
        {
            if (_opponent.cardsInDeckCount > 0)
            {
                _opponent.drawCard();
            }
        }

        /// <summary>
        /// Reads the played cards, so it must run before startNewRound clears them.
        /// </summary>
        private void changeDeterminantProgress()
         {
            RENVARELCard yourCard = _player.playedCard;
            RENVARELCard opponentCard = _opponent.playedCard;
            _determinantManager.changeProgress(yourCard, opponentCard);
         }

         //-----------------------------------
         //----------getters/setters----------
         public BattlePlayer Player
         {
             get { return _player; }
             set { _player = value; }
         }

         public BattlePlayer Opponent
         {
             get { return _opponent; }
             set { _opponent = value; }
         }


         public int Round
         {
             get { return _round; }
         }

         public int Determinant
         {
             get { return _determinant; }
             set { _determinant = value; }
         }

         public BattlePlayer RoundWinner
         {
             get { return _roundWinner; }
             set { _roundWinner = value; }
         }

         public BattlePlayer Winner
         {
             get { return _winner; }
             set { _winner = value; }
         }

         public DeterminantManager DeterminantManager
         {
             get { return _determinantManager; }
         }

         internal timer.TimeController timeController
         {
             get { return _timeController; }
             set { _timeController = value; }
         }

         //-----------------------------------

         public bool isBattleDraw()
         {
            // Also true before any result exists, so it is only meaningful after the battle has
            // ended.
            return _winner == null;
         }

         public bool isBattleEnded()
         {
             return _isBattleEnded;
         }

         public bool isRoundDraw()
         {
            return _roundWinner == null && _roundLoser == null;
         }

        
         /// <summary>
         /// Runs the played card's skill only when its trigger matches. A missing card or skill
         /// does nothing. The navigator stays null until BattleNavigator is set.
         /// </summary>
         protected virtual void processSkill(int trigger, BattlePlayer owner)
        {
            RENVARELCard card = owner.playedCard;
            if (card == null)
            {
                return;
            }
            if (card.Skill == null)
            {
                return;
            }
            if (card.Skill.trigger != trigger)
            {
                return;
            }

            card.Skill.perform(this, owner, _navigator);
        }

     
     }
}
