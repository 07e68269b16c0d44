// Stand-in of the Soomla Store library (not the real thing): a pack of currency units.
namespace Soomla.Store
{
    /// <summary>
    /// A purchasable pack that gives an amount of a currency.
    /// </summary>
    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public readonly int CurrencyAmount;

        public readonly string CurrencyItemId;

        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount,
            string currencyItemId, PurchaseWithMarket purchaseType)
            : base(itemId, purchaseType)
        {
            CurrencyAmount = currencyAmount;
            CurrencyItemId = currencyItemId;
        }
    }
}
