// Stand-in of the Soomla Store library (not the real thing): the store's events.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
    /// <summary>
    /// Store events as public static delegates, so callers may compare them with null.
    /// </summary>
    public static class StoreEvents
    {
        public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;

        public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;

        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;

        public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;

        public static Action OnRestoreTransactionsStarted;

        public static Action<bool> OnRestoreTransactionsFinished;

        public static Action<string> OnUnexpectedErrorInStore;
    }
}
