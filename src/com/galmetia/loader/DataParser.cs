/*
 * Base parser whose parse ignores the Pack until a subclass overrides it.
 */
using com.galmetia.utils.serialization;

namespace com.galmetia.loader
{
    public class DataParser
    {
        public DataParser()
        {

        }

        public virtual void parse(Pack pack)
        {

        }
    }
}
