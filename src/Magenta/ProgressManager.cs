/*
 * Persistent player progress. Upgrade states, level states and star scores are PlayerPrefs ints
 * stored under a prefix plus the name, default to 0, and are saved on every write. Funds are the
 * "dollar_currency" balance in the Soomla store inventory, and ads count as on while the "no_ads"
 * balance is zero or less. Init has to be called before store balance changes reach OnFundsChange.
 * DisableAds only raises OnAdsDisable and changes no balance.
 */
using UnityEngine;
using Magenta;

using Soomla.Store;

namespace Magenta
{
    public static class ProgressManager
    {
        public delegate void OnFundsChangedHandler();

        public static event OnFundsChangedHandler OnFundsChange;

        public static event System.Action OnAdsDisable;

        public static bool IsAds
        {
            get
            {
                // Any positive "no_ads" balance turns ads off.
                return StoreInventory.GetItemBalance("no_ads") <= 0;
            }
        }

        public static void DisableAds()
        {
            if (OnAdsDisable != null)
                OnAdsDisable();
        }

        public static void Init()
        {
            StoreEvents.OnCurrencyBalanceChanged += UpdateFunds;
        }

        public static UpgradeStates GetUpgrade(string upgrade)
        {
            var key = "upgrade" + upgrade;
            // For example, upgrade "Range1" lives under "upgradeRange1", and a missing key reads
            // as state 0.
            return (UpgradeStates)PlayerPrefs.GetInt(key, 0);
        }

        public static void SetUpgrade(string upgrade, UpgradeStates state)
        {
            var key = "upgrade" + upgrade;
            PlayerPrefs.SetInt(key, (int)state);
            PlayerPrefs.Save();
        }

        public static void SetFunds(int value)
        {
            // Gives or takes the difference, so the "dollar_currency" balance that GetFunds reads
            // becomes value.
            int balance = StoreInventory.GetItemBalance("dollar_currency");
            if (value > balance)
            {
                StoreInventory.GiveItem("dollar_currency", value - balance);
            }
            else if (value < balance)
            {
                StoreInventory.TakeItem("dollar_currency", balance - value);
            }
        }

        public static int GetFunds()
        {
            return StoreInventory.GetItemBalance("dollar_currency");
        }

        public static void BuyPack(string name)
        {
            // The item id is also passed as the payload string.
            StoreInventory.BuyItem(name, name);
        }

        /// <summary>
        /// Fires for a change in any currency and passes none of the arguments on, so listeners
        /// must call GetFunds themselves.
        /// </summary>
        private static void UpdateFunds(VirtualCurrency currency, int balance, int amountAdded)
        {
            if (OnFundsChange != null)
            {
                OnFundsChange();
            }
        }

        public static void AddFunds(int value)
        {

            // Grants the amount with no cap, and it is never checked against the balance as
            // SpentFunds does.
            StoreInventory.GiveItem("dollar_currency", value);
            StoreInventory.RefreshLocalInventory();
        }

        public static void SpentFunds(int value)
        {
            int balance = StoreInventory.GetItemBalance("dollar_currency");

            // Takes nothing when the balance is short: a balance of 80 with a cost of 100 stays at
            // 80, and the caller gets no result telling it so.
            if (balance >= value)
            {
                StoreInventory.TakeItem("dollar_currency", value);
            }
        }

        public static LevelStates GetLevelState(string levelName)
        {
            var key = "level" + levelName;
            return (LevelStates)PlayerPrefs.GetInt(key, 0);
        }

        public static int GetLevelScore(string levelName)
        {
            // Scores use the "level_score" prefix, so they are stored apart from the "level" state
            // keys.
            var key = "level_score" + levelName;
            return PlayerPrefs.GetInt(key, 0);
        }

        public static void SetLevelState(string levelName, LevelStates levelState)
        {
            var key = "level" + levelName;
            PlayerPrefs.SetInt(key, (int)levelState);
            PlayerPrefs.Save();
        }

        public static void SetLevelScore(string levelName, int stars)
        {
            var key = "level_score" + levelName;
            PlayerPrefs.SetInt(key, stars);
            PlayerPrefs.Save();
        }
    }

}
