using System;

namespace core.common.app.platform
{
    /// <summary>
    /// Receipt JSON read with JsonUtility.
    /// </summary>
    [Serializable]
    public class GooglePurchaseReceipt
    {
        public string json;
    }
}
