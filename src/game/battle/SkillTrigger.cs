using game.skill;

namespace game.battle
{
    /// <summary>
    /// When Battle applies the played cards' skills; the values are Trigger's.
    /// </summary>
    public class SkillTrigger
    {
        public const int WIN = Trigger.PLAYER_WIN_THIS_TURN;
        public const int LOSE = Trigger.PLAYER_LOSE_THIS_TURN;
        public const int REVEAL = Trigger.ON_PLAY_CARD;
        public const int COMBO = Trigger.ROUND_RESOLVE;
    }
}
