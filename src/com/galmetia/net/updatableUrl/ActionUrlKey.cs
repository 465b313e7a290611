/*
 * Three integer keys: REALM 1, DISTRIBUTION 2 and CHAT 3.
 */
using com.quarevex;

namespace com.galmetia.net.updatableUrl
{
    public class ActionUrlKey
    {
        public const int REALM = 1;
        public const int DISTRIBUTION = 2;
        public const int CHAT = 3;        
    }
}
