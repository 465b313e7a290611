using System.Linq;
using game.battle;
using game.UI.dialogs;
using UnityEngine;
using Xunit;

namespace GameTests
{
    [Collection("Game")]
    public class PracticeTests
    {
        private readonly GameFixture _game;

        public PracticeTests(GameFixture game)
        {
            _game = game;
        }

        /// <summary>
        /// Drags the first card of the hand that may be played to the table.
        /// </summary>
        private void PlayACard()
        {
            for (int i = 1; ; i++)
            {
                string name = "cardsHolder/miniCardPrefab(Clone)#" + i;
                if (!GameFixture.Shown(name))
                    return;
                if (Player.TextScreen.Find(name).GetComponent<game.battle.ui.CardMiniUI>().IsDragable)
                {
                    _game.Do("drag " + name + " playerDeck");
                    return;
                }
            }
        }

        [Fact]
        public void APracticeBattleAgainstTheLocalBotPlaysItsRoundsAndEndsOnConcede()
        {
            _game.EnterLobby();
            // The decks' order and the bot's choices are random; this seed gives no discard skill.
            Random.InitState(7);
            _game.Do("click practice");
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<BattleNavigator>() != null, 10));
            var battle = Game.Instance.Room.Battle;
            Assert.Equal(game.battle.mode.BattleModeType.Single, Game.Instance.battleRequestHandler.BattleMode);
            Assert.Equal("AI Opponent", battle.Opponent.player.username);

            // Each random-card bonus skill gives one hand card of its determinant the bonus, also
            // when two or more match.
            var drag = Object.FindObjectOfType<game.battle.ui.CardDragController>();
            Assert.True(_game.StepUntil(() => drag.IsDragEnabled, 20));
            var cards = battle.Player.hand.getCards();
            foreach (int skill in new[] { game.skill.Skills.RANDOM_RED_CARD_GETS_BONUS_ON_PLAY_CARD,
                game.skill.Skills.RANDOM_GREEN_CARD_GETS_BONUS_ON_PLAY_CARD, game.skill.Skills.RANDOM_BLUE_CARD_GETS_BONUS_ON_PLAY_CARD })
                game.skill.SkillFactory.getSkillByType(skill).perform(battle, battle.Player, null);
            Assert.Equal(cards.Select(c => c.Info.determinantType).Distinct().Count(), cards.Sum(c => c.determinantBonus));

            // Two rounds: the bot answers each card with one of its own, and the next round starts.
            for (int round = 1; round <= 2; round++)
            {
                Assert.True(_game.StepUntil(() => drag.IsDragEnabled && battle.Round == round, 20));
                _game.Do("wait 1");
                PlayACard();
            }
            Assert.True(_game.StepUntil(() => battle.Round == 3, 20));
            Assert.True(battle.Player.hp + battle.Opponent.hp < 20 || battle.RoundWinner == null);

            // A card's stats fade in on the spot, whose texts the round start hid: they show from
            // the fade's start.
            _game.Do("wait 0.5");
            var spot = GameFixture.Field<game.battle.ui.CardSpotView>(Object.FindObjectOfType<BattleDeckController>(), "_playerDeck");
            spot.ShowBattleStats(cards[0]);
            Assert.True(GameFixture.Field<TMPro.TextMeshProUGUI>(spot, "_videosCardInfo").enabled);

            _game.Do("click BattleScene/options", "wait 0.2", "click concedeButton", "wait 0.2", "click yesButton");
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<game.UI.MainScreenController>() != null, 10));
            Assert.Same(battle.Opponent, battle.Winner);
        }

        [Fact]
        public void ADiscardConfirmedInAPracticeBattleLeavesTheHandOneCardShorterSendsNothingAndTheBattleGoesOn()
        {
            _game.EnterLobby();
            Random.InitState(7);
            _game.Do("click practice");
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<BattleNavigator>() != null, 10));
            var battle = Game.Instance.Room.Battle;
            var drag = Object.FindObjectOfType<game.battle.ui.CardDragController>();
            Assert.True(_game.StepUntil(() => drag.IsDragEnabled, 20));
            int cards = battle.Player.hand.cardsCount;
            var console = System.Console.Out;
            var output = new System.IO.StringWriter();
            System.Console.SetOut(output);
            try
            {
                // As a discard skill does: the picker opens, a card is picked and confirmed.
                Object.FindObjectOfType<BattleNavigator>().addQueuedEvent(new game.battle.events.queuedEvents.DiscardCardQueuedEvent());
                _game.Do("wait 0.5", "click cardPrefab(Clone)", "click confirmButton/button", "wait 0.5");
                Assert.Equal(cards - 1, battle.Player.hand.cardsCount);
                Assert.True(_game.StepUntil(() => drag.IsDragEnabled, 20));
                PlayACard();
                Assert.True(_game.StepUntil(() => battle.Round == 2, 20));
            }
            finally
            {
                System.Console.SetOut(console);
            }
            Assert.DoesNotContain("[server] dc", output.ToString());

            _game.Do("click BattleScene/options", "wait 0.2", "click concedeButton", "wait 0.2", "click yesButton");
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<game.UI.MainScreenController>() != null, 10));
        }

        [Fact]
        public void ANewGuestPlaysTheTutorialBattleToItsEndAndTheTutorialIsFinishedOnce()
        {
            Assert.True(_game.StepUntil(() => Game.Instance.player != null, 10));
            core.online.auth.key.UserKeyManager.getInstance().save("", "");
            var player = _game.Login();
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<BattleNavigator>() != null, 10));
            Assert.Equal(game.battle.mode.BattleModeType.Tutorial, Game.Instance.battleRequestHandler.BattleMode);
            var battle = Game.Instance.Room.Battle;
            Assert.Equal(3, battle.Player.hp);

            // The scripted pages wait for a tap, or for a card on the table.
            var drag = Object.FindObjectOfType<game.battle.ui.CardDragController>();
            for (int step = 0; step < 200 && Object.FindObjectOfType<EndBattleDialogController>() == null; step++)
            {
                _game.Do("tap", "wait 0.3");
                if (drag.IsDragEnabled)
                    PlayACard();
            }
            Assert.True(battle.isBattleEnded());
            Assert.False(player.isTutorialFinished);

            _game.Do("click nextButton");
            Assert.True(_game.StepUntil(() => Object.FindObjectOfType<game.UI.MainScreenController>() != null, 10));
            // The lobby tutorial follows; its last page finishes the tutorial.
            _game.Do("wait 0.2", "tap", "wait 0.2");
            Assert.True(player.isTutorialFinished);
            Assert.True(_game.Login().isTutorialFinished);
            // Its last page stays on the game's canvas, which outlives the lobby.
            Object.Destroy(Player.TextScreen.Find("tooltipPrefab(Clone)"));
        }

        private static game.practice.battle.SBattlePlayer Side(params int[] types)
        {
            var deck = new System.Collections.Generic.List<game.card.RENVARELCard>();
            foreach (int type in types)
                deck.Add(new game.card.RENVARELCard(type, type));
            return new game.practice.battle.SBattlePlayer(null, deck, 10);
        }

        [Fact]
        public void TheLocalRoundGoesToTheHigherStatThePlayedSkillsChangeHpAndNoHpEndsTheBattle()
        {
            // Types 1 and 2 are one creator, 3 and 4 another; 1 deals a damage on play, 3 heals on
            // play, 2 and 4 have no skill. The tutorial's determinants come in order: videos,
            // growth, subscribers.
            var replication = new game.practice.battle.ServerBattleReplication();
            var mode = new game.battle.mode.SinglePlayerMode();
            var player = new game.practice.bot.BaseBot(mode);
            var bot = new game.practice.bot.BaseBot(mode);
            game.practice.battle.SBattlePlayer self = Side(1, 2, 4, 6, 8), opponent = Side(3, 1, 2, 10, 12);
            replication.initTutorialMatch(self, opponent);
            replication.startMatch(player, bot);
            System.Func<int, game.card.RENVARELCard> card = type => new game.card.RENVARELCard(type, type);

            // Won on videos: the loser loses a HP, the winner's skill a HP more, its own heal gives one back.
            replication.playCard(player, card(1));
            replication.playCard(bot, card(3));
            Assert.Equal(new[] { 10, 9 }, new[] { self.Hp, opponent.Hp });

            // Equal stats, a draw: only the opponent's damage on play counts.
            replication.playCard(bot, card(1));
            replication.playCard(player, card(2));
            Assert.Equal(new[] { 9, 9 }, new[] { self.Hp, opponent.Hp });

            // Lost on subscribers.
            replication.playCard(player, card(4));
            replication.playCard(bot, card(2));
            Assert.Equal(new[] { 8, 9 }, new[] { self.Hp, opponent.Hp });

            // Lost on videos with a HP left: the battle ends, no next round starts.
            self.Hp = 1;
            self.clearEvents();
            replication.playCard(player, card(6));
            replication.playCard(bot, card(10));
            Assert.True(self.isDead);
            Assert.Contains(self.battleEvents, e => e is game.battle.events.serverEvents.battleEnd.SingleBattleEndEvent);
            Assert.DoesNotContain(self.battleEvents, e => e is game.battle.events.serverEvents.RoundStartEvent);
        }
    }
}
