// Stand-in of the Soomla Store library (not the real thing): balances kept for real in PlayerPrefs.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    /// <summary>
    /// Balances of currencies and goods, saved through PlayerPrefs; market purchases go through SoomlaStore's answer.
    /// </summary>
    public static class StoreInventory
    {
        private const string BalanceKey = "soomla_balance_";

        public static int GetItemBalance(string itemId)
        {
            return PlayerPrefs.GetInt(BalanceKey + itemId, 0);
        }

        public static void GiveItem(string itemId, int amount)
        {
            ChangeBalance(itemId, amount);
        }

        public static void TakeItem(string itemId, int amount)
        {
            ChangeBalance(itemId, -amount);
        }

        /// <summary>
        /// Balances are always read from PlayerPrefs, so there is nothing to refresh.
        /// </summary>
        public static void RefreshLocalInventory()
        {
        }

        public static void BuyItem(string itemId, string payload)
        {
            PurchasableVirtualItem item = FindPurchasable(itemId);
            if (item == null)
            {
                Debug.LogError("StoreInventory: no purchasable item " + itemId);
                return;
            }
            if (StoreEvents.OnMarketPurchaseStarted != null)
            {
                StoreEvents.OnMarketPurchaseStarted(item);
            }
            // Unless a test has set TestPaid, the purchase is always cancelled just after it
            // starts, whereas the real store opens the market's payment flow.
            if (!SoomlaStore.TestPaid)
            {
                if (StoreEvents.OnMarketPurchaseCancelled != null)
                {
                    StoreEvents.OnMarketPurchaseCancelled(item);
                }
                return;
            }

            VirtualCurrencyPack pack = item as VirtualCurrencyPack;
            if (pack != null)
            {
                GiveItem(pack.CurrencyItemId, pack.CurrencyAmount);
            }
            else if (GetItemBalance(itemId) < 1)
            {
                GiveItem(itemId, 1);
            }
            if (StoreEvents.OnMarketPurchase != null)
            {
                // The extra-info dictionary is always empty here, so a listener finds no receipt
                // or market data in it.
                StoreEvents.OnMarketPurchase(item, payload, new Dictionary<string, string>());
            }
        }

        private static void ChangeBalance(string itemId, int amount)
        {
            int balance = GetItemBalance(itemId) + amount;
            PlayerPrefs.SetInt(BalanceKey + itemId, balance);
            PlayerPrefs.Save();

            VirtualCurrency currency = FindCurrency(itemId);
            if (currency != null && StoreEvents.OnCurrencyBalanceChanged != null)
            {
                StoreEvents.OnCurrencyBalanceChanged(currency, balance, amount);
            }
        }

        private static VirtualCurrency FindCurrency(string itemId)
        {
            if (SoomlaStore.Assets == null)
            {
                return null;
            }
            foreach (VirtualCurrency currency in SoomlaStore.Assets.GetCurrencies())
            {
                if (currency.ItemId == itemId)
                {
                    return currency;
                }
            }
            return null;
        }

        private static PurchasableVirtualItem FindPurchasable(string itemId)
        {
            if (SoomlaStore.Assets == null)
            {
                return null;
            }
            foreach (VirtualCurrencyPack pack in SoomlaStore.Assets.GetCurrencyPacks())
            {
                if (pack.ItemId == itemId)
                {
                    return pack;
                }
            }
            foreach (VirtualGood good in SoomlaStore.Assets.GetGoods())
            {
                if (good.ItemId == itemId)
                {
                    return good;
                }
            }
            return null;
        }
    }
}
