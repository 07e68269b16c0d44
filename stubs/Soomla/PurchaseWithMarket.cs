// Stand-in of the Soomla Store library (not the real thing): a market product and its price.
namespace Soomla.Store
{
    /// <summary>
    /// The market product an item is bought with.
    /// </summary>
    public class PurchaseWithMarket
    {
        public PurchaseWithMarket(string productId, double price)
        {
        }
    }
}
