using UnityEngine;

using Soomla;
using Soomla.Store;

/// <summary>
/// Store catalogue used on Android builds; item ids must match those used in ProgressManager
/// ("no_ads", "dollar_currency").
/// </summary>
public class GameStoreAndroid : IStoreAssets {

    #region Currency Initialization
    /// <summary>
    /// The item id "dollar_currency" is what every pack below and ProgressManager refer to, so
    /// renaming it breaks balance lookups.
    /// </summary>
    public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency("$", "Dollar currency", "dollar_currency");
    #endregion

    #region Currency Packs
    /// <summary>
    /// The market product id must match the product configured in the store console; the price
    /// argument here is an integer.
    /// </summary>
    public static VirtualCurrencyPack DOLLARS_1500_PACK = new VirtualCurrencyPack(
        "$1500",                                           // name
        "1500 dollar currency units",                           // description
        "dollars_1500",                               // item id
        1500,                                                    // number of currency units in the pack
        "dollar_currency",                                         // the currency associated with this pack
        new PurchaseWithMarket("money_1500_product", 1)   // product of purchase
    );

    public static VirtualCurrencyPack DOLLARS_3500_PACK = new VirtualCurrencyPack(
        "$3500",                                             // name
        "3500 dollar currency units",                             // description
        "dollars_3500",                                 // item id
        3500,                                                      // number of currency units in the pack
        "dollar_currency",                                           // the currency associated with this pack
        new PurchaseWithMarket("money_3500_product", 2)  // product of purchase
    );

    public static VirtualCurrencyPack DOLLARS_5500_PACK = new VirtualCurrencyPack(
        "$5500",                                            // name
        "5500 dollar currency units",                             // description
        "dollars_5500",                                 // item id
        5500,                                                      // number of currency units in the pack
        "dollar_currency",                                           // the currency associated with this pack
        new PurchaseWithMarket("money_5500_product", 3)  // product of purchase
    );

    /// <summary>
    /// 12500 units for price 6, versus 1500 for 1, so larger packs give more units per unit of
    /// price.
    /// </summary>
    public static VirtualCurrencyPack DOLLARS_12500_PACK = new VirtualCurrencyPack(
        "$12500",                                            // name
        "12500 dollar currency units",                             // description
        "dollars_12500",                                 // item id
        12500,                                                      // number of currency units in the pack
        "dollar_currency",                                           // the currency associated with this pack
        new PurchaseWithMarket("money_12500_product", 6)    // product of purchase
    );
    #endregion

    #region GOODS DEFINITIONS

    /// <summary>
    /// A lifetime good keeps a balance of 1 once bought; ProgressManager.IsAds treats any positive
    /// balance as ads removed.
    /// </summary>
    public static VirtualGood NO_ADS_LTVG = new LifetimeVG(
        "No Ads",                                // name
        "No More Ads!",   // description
        "no_ads",                            // item id
        new PurchaseWithMarket("no_ad_product", 1)
    );

    #endregion

    #region IStoreAssets members

    /// <summary>
    /// Stays the same unless the catalogue version is changed when items change.
    /// </summary>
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
        // No categories are defined, so an empty array is returned rather than null.
        return new VirtualCategory[] {};
    }
    #endregion
}
