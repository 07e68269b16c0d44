// Stand-in of the Soomla Store library (not the real thing): a good of the catalogue.
namespace Soomla.Store
{
    /// <summary>
    /// A purchasable good.
    /// </summary>
    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string itemId, PurchaseWithMarket purchaseType)
            : base(itemId, purchaseType)
        {
        }
    }
}
