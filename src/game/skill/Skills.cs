/*
 * Integer codes for skill types, the values SkillFactory switches on. Each name gives the effect
 * and its trigger, which the factory must match. NONE has no case there, so it yields a null
 * skill.
 */
namespace game.skill {
    public class Skills {
        public const int NONE = 0;

        public const int DEAL_DAMAGE_OPPONENT_ON_PLAY_CARD = 1;
        public const int HEAL_ON_PLAY_CARD = 2;

        public const int DEAL_DAMAGE_OPPONENT_ON_WIN = 3;
        public const int HEAL_ON_WIN = 4;

        public const int DEAL_DAMAGE_ALL_PLAYERS_ON_WIN = 5;
        public const int DEAL_DAMAGE_ALL_PLAYERS_ON_LOSE = 6;

        public const int DRAW_CARD_AND_DISCARD_ONE_ON_ROUND_RESOLVE = 7;
        public const int DRAW_EXTRA_CARD_ON_WIN = 8;

        public const int EXTRA_DETERMINANT_STAT_ON_CARD = 9;

        public const int OPPONENT_DISCARD_CARD_ON_YOU_WIN = 10;

        public const int RANDOM_RED_CARD_GETS_BONUS_ON_PLAY_CARD = 11;
        public const int RANDOM_BLUE_CARD_GETS_BONUS_ON_PLAY_CARD = 12;
        public const int RANDOM_GREEN_CARD_GETS_BONUS_ON_PLAY_CARD = 13;
    }
}
