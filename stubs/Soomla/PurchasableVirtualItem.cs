// Stand-in of the Soomla Store library (not the real thing): an item bought through the market.
namespace Soomla.Store
{
    /// <summary>
    /// A catalogue item with a market product.
    /// </summary>
    public abstract class PurchasableVirtualItem
    {
        public readonly string ItemId;

        protected PurchasableVirtualItem(string itemId, PurchaseWithMarket purchaseType)
        {
            ItemId = itemId;
        }
    }
}
