/*
 * Holds one card pack's store id, display price, discount and pack count for ShopCardPackItem;
 * HaveDiscount is true only when Discount is strictly above zero.
 */
using core.common.observer;

namespace game.UI.shop
{
    public sealed class ShopCardPackItemModel : Observable
    {
        public string PackId;
        public float Price;
        public float Discount;
        public int PacksCount;

        public ShopCardPackItemModel(string packId, float price, int packsCount, float discount)
        {
            PackId = packId;
            Price = price;
            PacksCount = packsCount;
            Discount = discount;
        }

        public bool HaveDiscount { get { return Discount > 0.0f; } }
    }
}
