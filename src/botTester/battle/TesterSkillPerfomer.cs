/*
 * Applies card skills to the bot's local battle model by matching the card's skill id and
 * adjusting the hit points, hands and determinant bonuses of the two BattlePlayers held by
 * TBattleManager. Several effects touch only the bot's own Player side and return early when the
 * owner is the Opponent. When the bot itself must discard from a hand of two or more cards,
 * perform hands the choice to the action factory, with this object as the
 * IDiscardCardSkillController. Its getCardsToDrop then picks the first card in the hand.
 */
using System;
using System.Collections.Generic;
using game.card;
using game.battle;
using game.data;
using game.skill.effects.discardCard;
using game.player;
using game.skill;

namespace botTester.battle
{
    public class TesterSkillPerfomer : IDiscardCardSkillController
    {
        TBattleManager _battleManager;
        BotEnvironment _environment;
        RENVARELPlayer _player;

        public TesterSkillPerfomer(TBattleManager battleManager, BotEnvironment environment)
        {
            _battleManager = battleManager;
            _environment = environment;
            _player = environment.player;
        }


		public void perform(RENVARELCard card, BattlePlayer owner)
		{
			// Skills with no case here leave the battle unchanged.
			switch (card.Info.skill)
			{	
				case Skills.DEAL_DAMAGE_OPPONENT_ON_WIN:
				case Skills.DEAL_DAMAGE_OPPONENT_ON_PLAY_CARD:
					DamageEnemySkill(owner);
					break;
				case Skills.DEAL_DAMAGE_ALL_PLAYERS_ON_LOSE:
				case Skills.DEAL_DAMAGE_ALL_PLAYERS_ON_WIN:
					DamageAllPlayersSkill();
					break;
				case Skills.HEAL_ON_WIN:
				case Skills.HEAL_ON_PLAY_CARD:
					HealPlayerSkill(owner);
					break;
				case Skills.DRAW_CARD_AND_DISCARD_ONE_ON_ROUND_RESOLVE:
					DrawAndDiscardCardSkill(owner);
					break;
				case Skills.DRAW_EXTRA_CARD_ON_WIN:
					DrawCardSkill(owner);
					break;
				case Skills.EXTRA_DETERMINANT_STAT_ON_CARD:
					PlayedCardGetPlusOneSkill(owner);
					break;
                    
				case Skills.OPPONENT_DISCARD_CARD_ON_YOU_WIN:
					DiscardCardSkill(owner, true);
					break;

                case Skills.RANDOM_BLUE_CARD_GETS_BONUS_ON_PLAY_CARD:
                    RandomCardGetPlusOneSkill(owner, DeterminantType.SUBSCRIBERS);
                    break;
                case Skills.RANDOM_GREEN_CARD_GETS_BONUS_ON_PLAY_CARD:
                    RandomCardGetPlusOneSkill(owner, DeterminantType.GROWTH);
                    break;
                case Skills.RANDOM_RED_CARD_GETS_BONUS_ON_PLAY_CARD:
                    RandomCardGetPlusOneSkill(owner, DeterminantType.VIDEOS);
                    break;
			}	
		}

        /// <summary>
        /// Collects the owner's hand cards whose CardInfo in the engine's cardInfos has the given
        /// determinant type; cards without an entry are skipped. The bonus is added only when
        /// exactly one card matches, so with two matching cards nothing changes.
        /// </summary>
        private void RandomCardGetPlusOneSkill(BattlePlayer owner, int determinant)
        {
            if (owner == _battleManager.Opponent || owner.hand.isEmpty())
                return;

            List<RENVARELCard> matchingCards = new List<RENVARELCard>(4);
            List<RENVARELCard> cards = owner.hand.getCards();
            Dictionary<int, CardInfo> cardsInfo = RENVARELEngineCOP.instance.cardInfos;
			foreach (RENVARELCard card in cards)
			{
				if (cardsInfo.ContainsKey(card.Type))
				{	
					int cardDeterminantType = cardsInfo[card.Type].determinantType;
					if (cardDeterminantType == determinant)
                        matchingCards.Add(card);
				}
			}
			if (matchingCards.Count == 0)
				return;
		
			if (matchingCards.Count == 1)
			{
                addDeterminantBonus(matchingCards[0]);
			}
        }

        private void addDeterminantBonus(RENVARELCard card)
        {
            card.determinantBonus += 1;
        }

		/// <summary>
		/// Gives the card the owner just played +1 to its determinant bonus, for the bot's side
		/// only.
		/// </summary>
		private void PlayedCardGetPlusOneSkill(BattlePlayer owner)
		{
            if (owner == _battleManager.Opponent)
                return;
			owner.playedCard.determinantBonus += 1;
		}

		/// <summary>
		/// Draws only when the owner is the Opponent. For the bot's own side this does nothing,
		/// which also holds when DrawAndDiscardCardSkill calls it.
		/// </summary>
		private void DrawCardSkill(BattlePlayer owner)
		{
			if (owner == _battleManager.Opponent)
				owner.drawCard();
		}

		/// <summary>
		/// When isOpponent is true the owner's enemy discards; when false the owner itself does.
		/// With one card, the list returned by getCards is cleared. With two or more, only the
		/// bot's Player side is handled, through a server discard action, and an opponent holding
		/// several cards keeps them.
		/// </summary>
		private void DiscardCardSkill(BattlePlayer owner, bool isOpponent)
		{
			BattlePlayer player = _battleManager.Player;
            BattlePlayer opponent = _battleManager.Opponent;
			BattlePlayer enemy = player == owner ? opponent : player;
			BattlePlayer playerForDiscard = isOpponent ? enemy : owner;
			List<RENVARELCard> cards = playerForDiscard.hand.getCards();
			if (cards.Count == 0)
				return;
			if (cards.Count == 1)
			{
				cards.Clear();
			}
			else if (playerForDiscard == player)
				_environment.actionFactory.discardCard(this);
		}

		private void DrawAndDiscardCardSkill(BattlePlayer owner)
		{
			DrawCardSkill((owner));
			DiscardCardSkill(owner, false);
		}

		private void HealPlayerSkill(BattlePlayer owner)
		{
			owner.hp = owner.hp + 1;
		}
		private void DamageAllPlayersSkill()
		{
            BattlePlayer player = _battleManager.Player;
            BattlePlayer opponent = _battleManager.Opponent;
			player.hp = player.hp - 1;
			opponent.hp = opponent.hp - 1;
		}
		private void DamageEnemySkill(BattlePlayer owner)
		{
			BattlePlayer player = _battleManager.Player;
            BattlePlayer opponent = _battleManager.Opponent;
			// The enemy is whichever side is not the owner: for the bot's Player it is the
			// Opponent, and for the Opponent it is the Player.
			BattlePlayer enemy = player == owner ? opponent : player;
			enemy.hp = enemy.hp - 1;
		}

        #region  IDiscardCardSkillController

        RENVARELPlayer IDiscardCardSkillController.getPlayer()
        {
            return _environment.player;
        }

        /// <summary>
        /// Takes the card at hand index 0, removes it from the local hand through discardCard and
        /// returns it as the single card to drop.
        /// </summary>
        List<RENVARELCard> IDiscardCardSkillController.getCardsToDrop()
        {
            List<RENVARELCard> cards = new List<RENVARELCard>();
            var card = _battleManager.Player.hand.getCardAt(0);
            cards.Add(card);
            _battleManager.Player.hand.discardCard(card);
            return cards;
        }

        void IDiscardCardSkillController.onCompleteDiscardCard()
        {
            UnityEngine.Debug.Log("Card was discarded, YAY");
        }

        void IDiscardCardSkillController.onFail()
        {
            UnityEngine.Debug.Log("Discard card fail!!! :(");
        }

        #endregion
    }
}
