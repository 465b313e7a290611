/*
 * Base for battle modes. Every request method is a no-op virtual, timer and mulligan default to
 * allowed, and initBattlePlayer returns a plain BattlePlayer. Subclasses override only what their
 * mode supports. Null() returns a private subclass that keeps every default and reports
 * BattleModeType.Null, so a caller can hold it instead of a null reference when no match is
 * running.
 */
using core.common.player;
using game.card;
using game.practice.battle;
using game.practice.bot;
using game.skill.effects.discardCard;
using game.tutorial.battle;
using game.utils;
namespace game.battle.mode
{
    public abstract class BattlePlayerMode
    {
        protected SBattlePlayerFactory _playerFactory;

        public BattlePlayerMode()
        {
            // Each mode gets its own factory, which subclasses use to build their starting
            // players.
            _playerFactory = new SBattlePlayerFactory();
        }

        virtual public BattleModeType BattleMode
        {
            get { return BattleModeType.Null; }
        }

        virtual public BattlePlayer initBattlePlayer()
        {
            return new BattlePlayer();	// Base BattlePlayer implementation
        }

        virtual public bool isTimerAllowed
        {
            get { return true; }
        }

        virtual public bool isMulliganAllowed
        {
            get { return true; }
        }

        virtual public void tick()
        {
        }

        virtual public void findMatch(IBattleResponseReceiver receiver)
        {
        }

        virtual public void checkBattleStatus(IBattleResponseReceiver receiver)
        {
        }

        virtual public void playCard(IBattleResponseReceiver receiver, RENVARELCard card, int round)
        {
        }

        virtual public void performConcede(IBattleResponseReceiver receiver)
        {
        }

        virtual public void discardCard(IBattleResponseReceiver receiver, IDiscardCardSkillController controller)
        {
        }

        virtual public void onMatchEnded()
        {
        }
        
        public static BattlePlayerMode Null() 
        {
            return new NullPlayerMode();
        }

        /// <summary>
        /// Adds nothing, so every call falls through to the base no-ops.
        /// </summary>
        private class NullPlayerMode : BattlePlayerMode
        {
            
        }
    }
}
