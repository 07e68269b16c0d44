/*
 * Drives one store button for a product. It shows the localized caption and price, registers the
 * price in cents with the shop panel, and switches to a sold state when a non-consumable item is
 * owned. Purchases and restores both trigger UpdateStatus, and owning "no_ads" turns ads off.
 */
using System;
using Magenta;
using SmartLocalization;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

public class UIFundsButtonController : MonoBehaviour
{
    public Button Button;
    public bool IsNonConsumable;
    public Text PurchaseText;
    public Text PriceText;
    public string AnalyticsName;
    public string ProductID;
    public float PriceAndroid;
    public float PriceIOS;
    public string Caption;

    float ValidPrice
    {
        get
        {
            // The Android price is used on every platform.
            return PriceAndroid;
        }
    }

    void Awake()
    {
        if (string.IsNullOrEmpty(AnalyticsName))
        {
            AnalyticsName = ProductID;
        }
        SetAvailable();

        StoreEvents.OnRestoreTransactionsFinished += OnRestoreFinished;
        StoreEvents.OnMarketPurchase += OnMarketPurchase;
    }

    void Start()
    {
        // The price is stored in cents, so 2.5 becomes 250.
        UIShopPanelController.PricesCollection.Add(ProductID, (int)(ValidPrice * 100f));
        UpdateStatus();
    }

    void OnMarketPurchase(PurchasableVirtualItem item, string payload, System.Collections.Generic.Dictionary<string, string> extra)
    {
        UpdateStatus();
    }

    void OnRestoreFinished(bool result)
    {
        UpdateStatus();
    }

    void SetAvailable()
    {

        // Uses the localized text when Caption is a known key and shows Caption itself otherwise.
        PurchaseText.text = LanguageManager.Instance.HasKey(Caption) ? LanguageManager.Instance.GetTextValue(Caption) : Caption;
        PriceText.text = "$" + ValidPrice.ToString("0.00");
        Button.interactable = true;
    }

    void SetPurchased()
    {

        PurchaseText.text = LanguageManager.Instance.HasKey(Caption) ? LanguageManager.Instance.GetTextValue(Caption) : Caption;
        PriceText.text = LanguageManager.Instance.GetTextValue("INFO_UPGRADESOLD");
        Button.interactable = false;
    }

    public void BuyFunds()
    {
        ProgressManager.BuyPack(ProductID);
        UpdateStatus();
    }

    public void UpdateStatus()
    {
        // Only non-consumable items change state here, and consumables stay as they are.
        if (IsNonConsumable)
        {
            StoreInventory.RefreshLocalInventory();
            var count = StoreInventory.GetItemBalance(ProductID);
            if (count > 0)
            {
                SetPurchased();
                if (ProductID.Equals("no_ads"))
                {
                    ProgressManager.DisableAds();
                }
            }
            else
            {
                SetAvailable();
            }
        }
    }

    /// <summary>
    /// Removes both store event handlers so that a destroyed button does not keep receiving
    /// purchase updates.
    /// </summary>
    public void OnDestroy()
    {
        if (StoreEvents.OnRestoreTransactionsFinished != null)
        {
            StoreEvents.OnRestoreTransactionsFinished -= OnRestoreFinished;
        }
        if (StoreEvents.OnMarketPurchase != null)
        {
            StoreEvents.OnMarketPurchase -= OnMarketPurchase;
        }
    }
}
