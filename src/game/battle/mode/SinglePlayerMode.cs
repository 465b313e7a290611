/*
 * Practice mode against a local PracticeBot. Requests go to a ServerBattleReplication, and tick
 * drives the bot. findMatch builds practice BattlePlayers for the local player and the bot,
 * initialises the match with them and then starts it with the receiver and the bot. Timer and
 * mulligan are off.
 */
using com.galmetia.utils;
using core.common.player;
using game.card;
using game.practice.battle;
using game.practice.bot;
using game.skill.effects.discardCard;
using Random = UnityEngine.Random;

namespace game.battle.mode
{
    public class SinglePlayerMode : BattlePlayerMode
    {
        private PracticeBot _opponent;
        private ServerBattleReplication _action;

        public SinglePlayerMode()
        {
            _action = new ServerBattleReplication();
            _opponent = new PracticeBot(this);
        }

        public override BattleModeType BattleMode
        {
            get { return BattleModeType.Single; }
        }

        public override bool isMulliganAllowed
        {
            get { return false; }
        }

        public override bool isTimerAllowed
        {
            get { return false; }
        }

        public override void tick()
        {
            _opponent.tick();
        }

        public override void findMatch(IBattleResponseReceiver receiver)
        {
            // initMatch gets both practice players before startMatch runs.
            _action.initMatch(_playerFactory.initSelfPracticeBP(receiver.player), _playerFactory.initOpponentPracticeBP(_opponent.player));
            _action.startMatch(receiver, _opponent);
        }

        public override void checkBattleStatus(IBattleResponseReceiver receiver)
        {
            _action.checkBattleStatus(receiver);
        }

        public override void playCard(IBattleResponseReceiver receiver, RENVARELCard card, int round)
        {
            // A new card with the same type and serial number is passed, so the replication never
            // holds the caller's card object; round is not used.
            _action.playCard(receiver, new RENVARELCard(card.Type, card.SerialNumber));
        }
        
        public override void performConcede(IBattleResponseReceiver receiver)
        {
            _action.concedeAction(receiver);
        }

        public override void discardCard(IBattleResponseReceiver receiver, IDiscardCardSkillController controller)
        {
            _action.discardCard(receiver, controller);
        }
    }
}
