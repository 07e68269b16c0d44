// Stand-in of the Soomla Store library (not the real thing): a good bought once for good.
namespace Soomla.Store
{
    /// <summary>
    /// A good whose balance is at most 1 once bought.
    /// </summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(itemId, purchaseType)
        {
        }
    }
}
