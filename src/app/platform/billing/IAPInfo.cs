using com.galmetia.utils.serialization;

namespace app.platform.billing
{
    /// <summary>
    /// An in-app product as the catalogue describes it.
    /// Wire layout: int type, UTF store id, float nominal price, UTF price locale, float discount.
    /// </summary>
    public class IAPInfo
    {
        protected int _type;
        protected string _storeID;
        protected float _nominalPrice;
        protected string _priceLocale;
        protected float _discount;

        virtual public void deserialyze( Pack pack )
        {
            _type = pack.getInt();
            _storeID = pack.getUTF();
            _nominalPrice = pack.getFloat();
            _priceLocale = pack.getUTF();
            _discount = pack.getFloat();
        }

        public int type() { return _type; }

        public string storeID() { return _storeID; }

        /// <summary>
        /// "amount=CUR" or the currency code alone.
        /// </summary>
        public string priceLocale() { return _priceLocale; }

        public float NominalPrice { get { return _nominalPrice; } }

        public float discountValue() { return _discount; }
    }
}
