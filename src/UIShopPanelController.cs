using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;
using SmartLocalization;

/// <summary>
/// A shop panel that reacts to store events. It subscribes in Start and unsubscribes in OnDestroy.
/// The handlers show the processing, success or failure message panels with localized text and send
/// GameAnalytics design events for purchase outcomes. The error, restore and success handlers
/// return early while the panel is inactive; the start and cancel handlers do not check. Show, Hide
/// and Deactivate manage visibility together with the back mask.
/// </summary>
public class UIShopPanelController : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives each panel instance; Awake empties it whenever a shop panel wakes.
    /// </summary>
    public static Dictionary<string, int> PricesCollection = new Dictionary<string, int>();

    // Use this for initialization
    void Awake()
    {
        _animator = GetComponent<Animator>();
        PricesCollection.Clear();
    }


    void Start ()
    {
        // Each subscription has a matching removal in OnDestroy, because the static events would
        // otherwise keep calling this destroyed component.
        StoreEvents.OnUnexpectedErrorInStore += OnUnexpectedError;
        StoreEvents.OnMarketPurchaseStarted += OnPurchaseStart;
        StoreEvents.OnMarketPurchase += OnPurchaseSuccess;
        StoreEvents.OnMarketPurchaseCancelled += OnPurchaseFailed;

        StoreEvents.OnRestoreTransactionsStarted += OnRestoreStarted;
        StoreEvents.OnRestoreTransactionsFinished += OnRestoreFinished;
    }

    void OnUnexpectedError(string message)
    {
        // Store events arrive even while the shop is hidden, so this handler skips them then.
        if (!this.gameObject.activeSelf) return;
        ProcessPanel.Hide();
        FailPanel.Show(LanguageManager.Instance.GetTextValue("INFO_INAPP_ERROR"));
    }

    void OnRestoreFinished(bool result)
    {
        if (!this.gameObject.activeSelf) return;

        // A true result shows the restore success text; false shows the same error text as an
        // unexpected store error.
        if (result)
        {
            ProcessPanel.Hide();
            SuccessPanel.Show(LanguageManager.Instance.GetTextValue("INFO_INAPP_SUCCESS2"));
        }
        else
        {
            ProcessPanel.Hide();
            FailPanel.Show(LanguageManager.Instance.GetTextValue("INFO_INAPP_ERROR"));
        }
    }

    void OnRestoreStarted()
    {
        if (!this.gameObject.activeSelf) return;

        ProcessPanel.Show(LanguageManager.Instance.GetTextValue("INFO_INAPP_PROCESSING"));
    }

    void OnPurchaseFailed(PurchasableVirtualItem item)
    {
        ProcessPanel.Hide();
        FailPanel.Show(LanguageManager.Instance.GetTextValue("INFO_INAPP_ERROR"));
        // The event id joins the item id and outcome. For example, item "gems" logs
        // "InApps:gems:Failed".
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("InApps:" + item.ItemId + ":Failed");
    }

    void OnPurchaseSuccess(PurchasableVirtualItem item, string payload, Dictionary<string, string> extra)
    {        
        if (!this.gameObject.activeSelf) return;
        
        ProcessPanel.Hide();
        SuccessPanel.Show(LanguageManager.Instance.GetTextValue("INFO_INAPP_SUCCESS3"));
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("InApps:" + item.ItemId + ":Completed");

    }

    void OnPurchaseStart(PurchasableVirtualItem item)
    {        
        ProcessPanel.Show(LanguageManager.Instance.GetTextValue("INFO_INAPP_PROCESSING"));
    }

    Animator _animator;
    public UIBackMaskController BackMask;
    public UIMessagePanelController ProcessPanel;
    public UIMessagePanelController SuccessPanel;
    public UIMessagePanelController FailPanel;


    public void Show()
    {
        this.gameObject.SetActive(true);
        _animator.SetTrigger("Show");
        BackMask.Show();
    }

    /// <summary>
    /// Hide only fires the animation and hides the mask; the object stays active until Deactivate
    /// runs.
    /// </summary>
    public void Hide()
    {
        _animator.SetTrigger("Hide");
        BackMask.Hide();
    }

    public void Deactivate()
    {
        this.gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        StoreEvents.OnUnexpectedErrorInStore -= OnUnexpectedError;
        StoreEvents.OnMarketPurchaseStarted -= OnPurchaseStart;
        StoreEvents.OnMarketPurchase -= OnPurchaseSuccess;
        StoreEvents.OnMarketPurchaseCancelled -= OnPurchaseFailed;

        StoreEvents.OnRestoreTransactionsStarted -= OnRestoreStarted;
        StoreEvents.OnRestoreTransactionsFinished -= OnRestoreFinished;
    }
}
