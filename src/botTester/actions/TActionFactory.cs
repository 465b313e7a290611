/*
 * Holds the bot's outgoing request actions. Each action object is created once with the factory
 * and reused for every call, so repeated calls share one instance and its state. The battle
 * methods pass the battleReceiver property to their action, so it must be set before mulliganDrop,
 * checkBattleStatus, sendPlayCard or discardCard are called; TBattleManager's constructor sets it.
 * Registration and login take their own callbacks or handler instead.
 */
using game.battle.mulligan;
using game.player;
using game.card;
using game.battle.mode;
using game.skill.effects.discardCard;
using core.online.auth.actions;

namespace botTester.actions
{
    public class TActionFactory
    {
        /// <summary>
        /// Null until it is assigned through battleReceiver; the battle methods pass it along
        /// without checking it.
        /// </summary>
        private IBattleResponseReceiver _battleReceiver;
        private game.actions.battle.PlayCardAction _playCardAction = new game.actions.battle.PlayCardAction();
        private game.actions.battle.DiscardCardAction _discardCardAction = new game.actions.battle.DiscardCardAction();
        private game.actions.battle.CheckBattleStatusAction _checkBattleStatus = new game.actions.battle.CheckBattleStatusAction();
        private RegisterTestUserAction _registerAction = new RegisterTestUserAction();
        private LoadPlayerLoginDataAction _loginAction = new LoadPlayerLoginDataAction();
        private game.actions.battle.MulliganDropCardsAction _mulliganDropAction = new game.actions.battle.MulliganDropCardsAction();
        private game.actions.tutorial.FinishTutorialAction _finishTutorialAction = new game.actions.tutorial.FinishTutorialAction();

        public TActionFactory()
        {
        }

        public void registerUser(System.Action<string> completeCallBack, System.Action failCallBack)
        {
            _registerAction.registerUser(completeCallBack, failCallBack);
        }

        public void loginAction(IPlayerLoginDataHandler handler, string complexKey)
        {
            // Set on the shared action before load, so each login replaces the handler left by an
            // earlier one.
            _loginAction.loginDataHandler = handler;
            _loginAction.load(complexKey);
        }

        public void finishTutorial(RENVARELPlayer player)
        {
            _finishTutorialAction.perform(player);
        }

        public void mulliganDrop(IMulliganController controller)
        {
            _mulliganDropAction.performMulliganDropCards(controller, _battleReceiver);
        }

        public void checkBattleStatus()
        {
            _checkBattleStatus.checkBattleStatus(_battleReceiver);
        }

        public void sendPlayCard(RENVARELCard card, int round)
        {
            _playCardAction.performPlayCard(_battleReceiver, card, round);
        }

        public void discardCard(IDiscardCardSkillController controller)
        {
            _discardCardAction.dropCards(controller, _battleReceiver);
        }

        public IBattleResponseReceiver battleReceiver { get { return _battleReceiver; } set { _battleReceiver = value; } }
    }
}
