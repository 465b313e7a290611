/*
 * Reads a single int, the fragment count, from a Pack. Its private setter means only deserialize
 * assigns it.
 */
using com.galmetia.utils.serialization;

namespace game.data
{
    public class MergeFragmentsInfo
    {
        public MergeFragmentsInfo() { }

        public int numFragments { get; private set; }

        public void deserialize( Pack pack )
        {
            numFragments = pack.getInt();
        }
    }
}
