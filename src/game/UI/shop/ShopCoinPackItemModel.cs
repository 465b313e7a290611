/*
 * Holds one coin pack's store id, display price, discount and coin count for ShopCoinPackItem;
 * HaveDiscount is true only when Discount is strictly above zero.
 */
using core.common.observer;

namespace game.UI.shop
{
    public sealed class ShopCoinPackItemModel : Observable
    {
        public string PackId;
        public float Price;
        public float Discount;
        public int CoinsCount;

        public ShopCoinPackItemModel(string packId, float price, int coinsCount, float discount)
        {
            PackId = packId;
            Price = price;
            CoinsCount = coinsCount;
            Discount = discount;
        }

        public bool HaveDiscount { get { return Discount > 0.0f; } }
    }
}
