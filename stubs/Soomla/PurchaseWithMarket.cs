// Stand-in of the Soomla Store library (not the real thing): a market product and its price.
namespace Soomla.Store
{
    /// <summary>
    /// The market product an item is bought with.
    /// </summary>
    public class PurchaseWithMarket
    {
        public readonly string ProductId;

        public readonly double Price;

        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }
    }
}
