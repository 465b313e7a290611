/*
 * Bot-driven battle. The constructor builds a skill performer and installs a
 * TestBattleResponseReceiver as the factory's battle receiver, so server status replies flow back
 * into this battle. checkUpdate polls the server at most once per CHECK_BATTLE_STATUS_DELAY until
 * the battle ends. Each new round automatically plays a random card from the hand, sends it to the
 * server and runs its reveal skill.
 */
using botTester.battle.response;
using game.battle;
using game.card;

namespace botTester.battle
{
    public class TBattleManager : Battle
    {
        private TesterSkillPerfomer _skillPerformer;
        private BotEnvironment _environment;

        public TBattleManager(BotEnvironment environment, BattlePlayer player, BattlePlayer opponent) : base(player, opponent)
        {
            _environment = environment;
            
            _skillPerformer = new TesterSkillPerfomer(this, environment);
            _environment.actionFactory.battleReceiver = new TestBattleResponseReceiver(_environment, this);
        }

        override protected void processSkill(int trigger, BattlePlayer owner)
        {
            // Runs the skill only when the owner has a played card whose skill exists and matches
            // the trigger.
            RENVARELCard playedCard = owner.playedCard;
            if (playedCard == null) { return; }
            if (playedCard.Skill == null) { return; }
            if (playedCard.Skill.trigger != trigger) { return; }
            _skillPerformer.perform(playedCard, owner);
        }

        override protected void checkUpdate()
        {
            if (com.quarevex.VGSystem.getTimer() - _lastUpdateTime > CHECK_BATTLE_STATUS_DELAY && !isBattleEnded())
            {
                _lastUpdateTime = com.quarevex.VGSystem.getTimer();
                _environment.actionFactory.checkBattleStatus();
            }
        }
        
        override public void playCard(RENVARELCard card)
        {
            // Local state is updated first, then the play is sent with the current round, then any
            // REVEAL skill runs.
            Player.playCard(card);
            _environment.actionFactory.sendPlayCard(card, Round);
            processSkill(SkillTrigger.REVEAL, Player);
        }

        override public void startNewRound(int newDeterminant, int roundStartTime)
        {
            base.startNewRound(newDeterminant, roundStartTime);
            playCard(Player.hand.getRandomCard());
        }
    }
}
