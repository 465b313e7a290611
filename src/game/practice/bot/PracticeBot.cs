using game.battle.mode;
using game.card;
using Random = UnityEngine.Random;

namespace game.practice.bot
{
    /// <summary>
    /// The practice opponent: it plays a card of its hand at random.
    /// </summary>
    public class PracticeBot : BaseBot
    {
        public PracticeBot(BattlePlayerMode mode) : base(mode)
        {
        }

        protected override RENVARELCard nextCard(int round)
        {
            if (_hand.Count == 0) return null;
            int index = Random.Range(0, _hand.Count);
            var card = _hand[index];
            _hand.RemoveAt(index);
            return card;
        }
    }
}
