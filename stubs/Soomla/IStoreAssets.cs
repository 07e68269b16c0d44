// Stand-in of the Soomla Store library (not the real thing): the catalogue a game hands to the store.
namespace Soomla.Store
{
    /// <summary>
    /// The game's store catalogue.
    /// </summary>
    public interface IStoreAssets
    {
        VirtualCurrency[] GetCurrencies();

        VirtualGood[] GetGoods();

        VirtualCurrencyPack[] GetCurrencyPacks();
    }
}
