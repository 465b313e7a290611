/*
 * Tutorial mode against a BaseBot. Like practice mode it routes requests through a
 * ServerBattleReplication, but it uses tutorial players and has no timer and no mulligan. It also
 * times the tutorial for analytics: findMatch starts a tracker and stamps _previousStepTimeStamp,
 * each of the player's first three cards reports the seconds since the previous stamp, and
 * finishTutorial reports the final step. Conceding finishes the tutorial instead of sending a
 * concede.
 */
using game.practice.battle;
using game.practice.bot;
using game.skill.effects.discardCard;
using game.tutorial.battle;
using com.galmetia.app.common;
using game.actions;
using com.quarevex;

namespace game.battle.mode
{
    public class TutorialPlayerMode : BattlePlayerMode
    {
        private Game _game; 
        private ServerBattleReplication _action;
        private BaseBot _opponent;
        /// <summary>
        /// Seconds from VGSystem.getTimer at the last tracked step; each tracked step reports the
        /// difference and then moves the stamp.
        /// </summary>
        private double _previousStepTimeStamp;
        /// <summary>
        /// Counts only plays with a non-null receiver player, and only counts 1 to 3 are reported.
        /// </summary>
        private int _numberOfPlayedCardByPlayer;

        public TutorialPlayerMode()
        {
            _game = App.instance() as Game;
            _action = new ServerBattleReplication();
            _opponent = new BaseBot(this);
        }
        
        public override BattleModeType BattleMode
        {
            get { return BattleModeType.Tutorial; }
        }

        public override BattlePlayer initBattlePlayer()
        {
            return new TutorialBattlePlayer();
        }

        public override bool isTimerAllowed
        {
            get { return false; }
        }

        public override bool isMulliganAllowed
        {
            get { return false; }
        }
        
        public override void tick()
        {
            _opponent.tick();
        }

        public override void findMatch(IBattleResponseReceiver receiver)
        {
            _action.initTutorialMatch(_playerFactory.initSelfTutorialBP(receiver.player), _playerFactory.initOpponentTutorialBP(_opponent.player));
            _action.startMatch(receiver, _opponent);

            _previousStepTimeStamp = GetTimerSeconds();
            RENVARELAnalyticsTracker.Instance.StartTutorialTracker(0);
        }

        public override void checkBattleStatus(IBattleResponseReceiver receiver)
        {
            _action.checkBattleStatus(receiver);
        }

        public override void playCard(IBattleResponseReceiver receiver, card.RENVARELCard card, int round)
        {
            //если ответит не получатель - значит это бот или сервер. 
            if (receiver.player != null)
            {
                _numberOfPlayedCardByPlayer++;
                // With the stamp at 12.0 s and the first card played at 20.5 s, 8.5 s is reported
                // and the stamp becomes 20.5.
                var durationForLastStep = GetTimerSeconds() - _previousStepTimeStamp;
                _previousStepTimeStamp = GetTimerSeconds();
                
                if (_numberOfPlayedCardByPlayer == 1)
                {
                    RENVARELAnalyticsTracker.Instance.PlayFirstCardStartTutorialTracker(durationForLastStep);
                }
                else if (_numberOfPlayedCardByPlayer == 2)
                {
                    RENVARELAnalyticsTracker.Instance.PlaySecondCardStartTutorialTracker(durationForLastStep);
                }
                else if (_numberOfPlayedCardByPlayer == 3)
                {
                    RENVARELAnalyticsTracker.Instance.PlayThirdCardStartTutorialTracker(durationForLastStep);
                }
            }
            
            // Every play is forwarded, whether it was counted or not.
            _action.playCard(receiver, card);
        }

        public override void performConcede(IBattleResponseReceiver receiver)
        {
            // Nothing is sent to _action here; only the tutorial-finish flow runs.
            finishTutorial();
        }

        public override void discardCard(IBattleResponseReceiver receiver, IDiscardCardSkillController controller)
        {
            _action.discardCard(receiver, controller);
        }

        public override void onMatchEnded()
        {
        }

        public void finishTutorial()
        {
            var duration = GetTimerSeconds() - _previousStepTimeStamp;
            _previousStepTimeStamp = GetTimerSeconds();
            
            RENVARELAnalyticsTracker.Instance.FinishTutorialTracker(duration);

            // The flag is set before the server action, so a second call only reports analytics
            // and sends nothing.
            if (_game.player.isTutorialFinished == false)
            {    
                _game.SdksAggregator.trackCustomEvent("tutorial_finished");
                _game.player.isTutorialFinished = true;
                ActionFactory.finishTutorial.perform(_game.player);
            }
        }

        private double GetTimerSeconds()
        {
            // Converts the millisecond timer to seconds for the analytics durations.
            return VGSystem.getTimer() / VGSystem.MILLISECONDS_IN_SECOND;
        }
    }
}
