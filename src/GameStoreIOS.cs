using UnityEngine;

using Soomla;
using Soomla.Store;

/// <summary>
/// Same catalogue as the Android class, but with decimal market prices; ids must stay identical
/// across both so saved balances match.
/// </summary>
public class GameStoreIOS : IStoreAssets {

    #region Currency Initialization
    public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency("$", "Dollar currency", "dollar_currency");
    #endregion

    #region Currency Packs
    /// <summary>
    /// Same product and item ids as the Android pack, priced 0.99 here.
    /// </summary>
    public static VirtualCurrencyPack DOLLARS_1500_PACK = new VirtualCurrencyPack(
        "$1500",                                           // name
        "1500 dollar currency units",                           // description
        "dollars_1500",                               // item id
        1500,                                                    // number of currency units in the pack
        "dollar_currency",                                         // the currency associated with this pack
        new PurchaseWithMarket("money_1500_product", 0.99)   // product of purchase
    );

    public static VirtualCurrencyPack DOLLARS_3500_PACK = new VirtualCurrencyPack(
        "$3500",                                             // name
        "3500 dollar currency units",                             // description
        "dollars_3500",                                 // item id
        3500,                                                      // number of currency units in the pack
        "dollar_currency",                                           // the currency associated with this pack
        new PurchaseWithMarket("money_3500_product", 1.99)  // product of purchase
    );

    public static VirtualCurrencyPack DOLLARS_5500_PACK = new VirtualCurrencyPack(
        "$5500",                                            // name
        "5500 dollar currency units",                             // description
        "dollars_5500",                                 // item id
        5500,                                                      // number of currency units in the pack
        "dollar_currency",                                           // the currency associated with this pack
        new PurchaseWithMarket("money_5500_product", 2.99)  // product of purchase
    );

    /// <summary>
    /// 12500 units for 5.99, the best units-per-price ratio of the four packs.
    /// </summary>
    public static VirtualCurrencyPack DOLLARS_12500_PACK = new VirtualCurrencyPack(
        "$12500",                                            // name
        "12500 dollar currency units",                             // description
        "dollars_12500",                                 // item id
        12500,                                                      // number of currency units in the pack
        "dollar_currency",                                           // the currency associated with this pack
        new PurchaseWithMarket("money_12500_product", 5.99)    // product of purchase
    );
    #endregion

    #region GOODS DEFINITIONS

    /// <summary>
    /// Bought once; a positive "no_ads" balance turns off interstitials through
    /// ProgressManager.IsAds.
    /// </summary>
    public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
        "No Ads",                                // name
        "No More Ads!",   // description
        "no_ads",                            // item id
        new PurchaseWithMarket("no_ad_product", 0.99)      // product Id
    );

    #endregion

    #region IStoreAssets members

    public int GetVersion() {
        return 0;
    }

    /** Return your currencies as an VirtualCurrency[] */
    public VirtualCurrency[] GetCurrencies() {
        return new VirtualCurrency[]{COIN_CURRENCY};
    }

    /** Return your goods as an VirtualGood[] */
    public VirtualGood[] GetGoods() {
        return new VirtualGood[] {NO_ADS_LTVG};
    }

    /** Return your currency packs as an VirtualCurrencyPack [] */
    public VirtualCurrencyPack[] GetCurrencyPacks() {
        return new VirtualCurrencyPack[] {DOLLARS_1500_PACK, DOLLARS_3500_PACK,DOLLARS_5500_PACK,DOLLARS_12500_PACK};
    }

    /** Return your categories as an VirtualCategory [] */
    public VirtualCategory[] GetCategories() {
        return new VirtualCategory[] {};
    }
    #endregion
}
