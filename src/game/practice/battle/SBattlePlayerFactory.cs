/*
 * Builds the two sides of an on-device battle. Practice sides start with HP and a shuffled deck:
 * the player's side copies the player's current deck, and the bot's side uses the catalogue's
 * default deck. The tutorial player side keeps the tutorial deck's catalogue order and starts with
 * TUTORIAL_HP. The tutorial bot's side is a TutBotBattlePlayer.
 */
using System.Collections.Generic;
using game.battle;
using game.card;
using game.data;
using game.player;
using game.tutorial.battle;
using Random = UnityEngine.Random;

namespace game.practice.battle
{
    /// <summary>
    /// Makes the two sides of a battle played on this device.
    /// </summary>
    public class SBattlePlayerFactory
    {
        /// <summary>
        /// Starting HP of both practice sides.
        /// </summary>
        private const int HP = 10;
        private const int TUTORIAL_HP = 3;

        /// <summary>
        /// The player's current deck, shuffled.
        /// </summary>
        public SBaseBattlePlayer initSelfPracticeBP(RENVARELPlayer player)
        {
            var deck = new List<RENVARELCard>();
            foreach (var card in player.currentDeck.Cards)
            {
                // Makes new cards from each card's type and serial number instead of putting the
                // deck's own card objects into the battle.
                deck.Add(new RENVARELCard(card.Type, card.SerialNumber));
            }
            return new SBattlePlayer(player, shuffle(deck), HP);
        }

        /// <summary>
        /// The bot plays the catalogue's default deck, shuffled.
        /// </summary>
        public SBaseBattlePlayer initOpponentPracticeBP(RENVARELPlayer bot)
        {
            var deck = new List<RENVARELCard>();
            var types = RENVARELEngineCOP.instance.defaultDeckCardInfos;
            for (int i = 0; i < types.Count; i++)
            {
                // Serial numbers count from 1 in catalogue order, so three types get serials 1, 2
                // and 3.
                deck.Add(new RENVARELCard(types[i], i + 1));
            }
            return new SBattlePlayer(bot, shuffle(deck), HP) { username = TutBotBattlePlayer.NAME };
        }

        /// <summary>
        /// The catalogue's tutorial deck, in its order, with the default channel stats.
        /// </summary>
        public SBaseBattlePlayer initSelfTutorialBP(RENVARELPlayer player)
        {
            var deck = new List<RENVARELCard>();
            foreach (int type in RENVARELEngineCOP.instance.tutorialDeckInfos)
            {
                deck.Add(new TutorialRENVARELCard(type));
            }
            // The deck is not shuffled, so the cards are drawn in catalogue order.
            return new SBattlePlayer(player, deck, TUTORIAL_HP);
        }

        public SBaseBattlePlayer initOpponentTutorialBP(RENVARELPlayer bot)
        {
            return new TutBotBattlePlayer(bot);
        }

        /// <summary>
        /// Shuffles the list in place and returns that same list.
        /// </summary>
        private static List<RENVARELCard> shuffle(List<RENVARELCard> cards)
        {
            for (int i = cards.Count - 1; i > 0; i--)
            {
                // Random.Range with int bounds excludes the maximum, so i + 1 lets j run from 0 to
                // i. For example, i = 4 picks j from 0 to 4, which gives every order the same
                // chance.
                int j = Random.Range(0, i + 1);
                var card = cards[i];
                cards[i] = cards[j];
                cards[j] = card;
            }
            return cards;
        }
    }
}
