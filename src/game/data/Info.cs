/*
 * Base record whose int type is the first value read from a Pack. Subclasses override deserialize
 * and may call this one first.
 */
using com.galmetia.utils.serialization;


namespace game.data
{
    public class Info
    {
        private int _type;

        virtual public void deserialize( Pack pack )
        {
            _type = pack.getInt();
        }

        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
