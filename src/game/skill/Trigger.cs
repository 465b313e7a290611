/*
 * Integer codes stored in Skill.trigger to say when a skill fires.
 */
namespace game.skill {
    public class Trigger {
        public const int PLAYER_WIN_THIS_TURN = 0;
        public const int PLAYER_LOSE_THIS_TURN = 1;
        public const int ON_PLAY_CARD = 2;
        public const int ROUND_RESOLVE = 3;
    }
}
