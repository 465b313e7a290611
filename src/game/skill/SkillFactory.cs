/*
 * Maps a skill type code from Skills to a new Skill, pairing each skill class with its trigger
 * and, for some, extra arguments.
 */
using game.battle;
using game.skill.skills;
using UnityEngine;

namespace game.skill {
    public static class SkillFactory {
        /// <summary>
        /// Returns a new instance on every call, so effect state such as a target card is never
        /// shared between callers. Unknown codes, including Skills.NONE (0), log a message and
        /// return null, so callers must handle null.
        /// </summary>
        public static Skill getSkillByType(int type) {
            switch (type) {
                case Skills.DEAL_DAMAGE_OPPONENT_ON_WIN:
                {
                    return new DamageEnemySkill(Trigger.PLAYER_WIN_THIS_TURN);
                }
                case Skills.DEAL_DAMAGE_OPPONENT_ON_PLAY_CARD:
                {
                    return new DamageEnemySkill(Trigger.ON_PLAY_CARD);
                }
                // The all-players damage skill is used for both a lose trigger and a win trigger.
                case Skills.DEAL_DAMAGE_ALL_PLAYERS_ON_LOSE:
                {
                    return new DamageAllPlayersSkill(Trigger.PLAYER_LOSE_THIS_TURN);
                }
                case Skills.DEAL_DAMAGE_ALL_PLAYERS_ON_WIN:
                {
                    return new DamageAllPlayersSkill(Trigger.PLAYER_WIN_THIS_TURN);
                }
                case Skills.HEAL_ON_WIN: 
                {
                    return new HealPlayerSkill(Trigger.PLAYER_WIN_THIS_TURN);
                }
                case Skills.HEAL_ON_PLAY_CARD:
                {
                    return new HealPlayerSkill(Trigger.ON_PLAY_CARD);
                }
                // This skill sets its own ROUND_RESOLVE trigger in its constructor, so no trigger
                // is passed.
                case Skills.DRAW_CARD_AND_DISCARD_ONE_ON_ROUND_RESOLVE: 
                {
                    return new DrawAndDiscardCardSkill();
                }
                case Skills.DRAW_EXTRA_CARD_ON_WIN: 
                {
                    return new DrawCardSkill(Trigger.PLAYER_WIN_THIS_TURN);
                }
                // Also sets its own ON_PLAY_CARD trigger; the played card is read only when the
                // skill runs.
                case Skills.EXTRA_DETERMINANT_STAT_ON_CARD: 
                {
                    return new PlayedCardGetPlusOneSkill();
                }
                // isOpponent true makes the owner's opponent discard instead of the owner.
                case Skills.OPPONENT_DISCARD_CARD_ON_YOU_WIN:
                {
                    return new PlayerDiscardCardSkill(Trigger.PLAYER_WIN_THIS_TURN, isOpponent: true);
                }
                // The colour in each name maps to a determinant type: green to GROWTH, blue to
                // SUBSCRIBERS and red to VIDEOS. The effect then picks only hand cards of that
                // type.
                case Skills.RANDOM_GREEN_CARD_GETS_BONUS_ON_PLAY_CARD: 
                {
                    return new RandomCardGetPlusOneSkill(Trigger.ON_PLAY_CARD, DeterminantType.GROWTH);
                }
                case Skills.RANDOM_BLUE_CARD_GETS_BONUS_ON_PLAY_CARD: 
                {
                    return new RandomCardGetPlusOneSkill(Trigger.ON_PLAY_CARD, DeterminantType.SUBSCRIBERS);
                }
                case Skills.RANDOM_RED_CARD_GETS_BONUS_ON_PLAY_CARD:
                {
                    return new RandomCardGetPlusOneSkill(Trigger.ON_PLAY_CARD, DeterminantType.VIDEOS);
                }
                default: {
                    Debug.Log("SkillFactory, skill not found, type= " + type);
                    return null;
                }
            }
        }
    }
}
