/*
 * Skill that makes the owner, or with isOpponent true the owner's opponent, discard one card on
 * the given trigger.
 */
using game.skill.effects;
using UnityEngine;
using game.skill.effects.discardCard;

namespace game.skill.skills {
    public class PlayerDiscardCardSkill : Skill {

        public PlayerDiscardCardSkill(int triggersOn, bool isOpponent) {
            _trigger = triggersOn;
            _effect = new DiscardCardEffect(isOpponent);
        }
    }
}
