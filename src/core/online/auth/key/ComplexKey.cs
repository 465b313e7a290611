/*
 * Builds the composite login key and keeps its latest parts in static fields, which each call to
 * generate overwrites. The key takes the form dUserId-id-userKey when dUserId is non-zero and
 * id-userKey when it is zero. generateFromBytes reads the key, the realm id and dUserId from a
 * Pack in that order.
 */
using UnityEngine;

namespace core.online.auth.key
{
    public class ComplexKey
    {
        public static int id;
        public static int dUserId;
        public static string key = string.Empty;

        public static string generate(int id, int dUserId, string userKey)
        {
            ComplexKey.id = id;
            ComplexKey.key = userKey;
            ComplexKey.dUserId = dUserId;

            // Both ids are turned to text before the check below, even though dUserStr is used
            // only when dUserId is non-zero.
            string realmStr = com.quarevex.util.StringUtil.intToString(id);
            string dUserStr = com.quarevex.util.StringUtil.intToString(dUserId);
            if (dUserId != 0)
                return com.quarevex.util.StringUtil.concatList(dUserStr, new object[] { "-", realmStr, "-", userKey });
            else return com.quarevex.util.StringUtil.concatList(realmStr, new object[] { "-", userKey });
        }

        public static string generateFromBytes(com.galmetia.utils.serialization.Pack pack)
        {
            string userKey = pack.getUTF();
            int realmId = pack.getInt();
            int dUserId = pack.getInt();

            return generate(realmId, dUserId, userKey);
        }
    }
}
