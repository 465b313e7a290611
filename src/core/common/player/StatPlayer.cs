/*
 * Player adds nothing to PlatformBindedUser. StatPlayer adds an IntMap of stats that is created in
 * its constructor and exposed through a getter-only property.
 */
using com.galmetia.utils.maps;
using core.common.app.platform;

namespace core.common.player
{
    public class Player : PlatformBindedUser {}

    public class StatPlayer : Player
    {
        protected IntMap _stats;
        
        public StatPlayer()
        {
            _stats = new IntMap();
        }

        public IntMap stats { get { return _stats; } }

        /// <summary>
        /// Has an empty body, so setting a stat type changes nothing.
        /// </summary>
        public void onStatTypeSet(int statType)
        {
        }
    }
}
