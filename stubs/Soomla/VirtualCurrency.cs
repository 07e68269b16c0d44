// Stand-in of the Soomla Store library (not the real thing): a currency of the catalogue.
namespace Soomla.Store
{
    /// <summary>
    /// A virtual currency whose balance the inventory keeps.
    /// </summary>
    public class VirtualCurrency
    {
        public readonly string ItemId;

        public VirtualCurrency(string name, string description, string itemId)
        {
            ItemId = itemId;
        }
    }
}
