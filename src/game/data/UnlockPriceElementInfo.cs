/*
 * One price point made of two floats, Time then Price, read in that order. Its private setters
 * mean the values come only from deserialize.
 */
using com.galmetia.utils.serialization;

namespace game.data
{
    public class UnlockPriceElementInfo
    {
        public float Time { get; private set; }
        public float Price { get; private set; }

        public void deserialize( Pack pack )
        {
            Time = pack.getFloat();
            Price = pack.getFloat();
        }
    }
}
