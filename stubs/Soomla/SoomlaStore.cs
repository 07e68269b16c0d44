// Stand-in of the Soomla Store library (not the real thing): the store itself; it answers unpaid.
using UnityEngine;

namespace Soomla.Store
{
    /// <summary>
    /// Keeps the catalogue; no market exists here, so purchases are cancelled unless a test sets TestPaid.
    /// </summary>
    public static class SoomlaStore
    {
        private const string RestoredKey = "soomla_transactions_restored";

        /// <summary>
        /// For tests' own calls only: when true, market purchases succeed. The game never sets it.
        /// </summary>
        public static bool TestPaid;

        public static bool Initialized { get; private set; }

        internal static IStoreAssets Assets { get; private set; }

        public static void Initialize(IStoreAssets storeAssets)
        {
            Assets = storeAssets;
            Initialized = true;
        }

        public static bool TransactionsAlreadyRestored()
        {
            return PlayerPrefs.GetInt(RestoredKey, 0) == 1;
        }

        /// <summary>
        /// Nothing was ever bought through a real market, so nothing is restored.
        /// </summary>
        public static void RestoreTransactions()
        {
            if (StoreEvents.OnRestoreTransactionsStarted != null)
            {
                StoreEvents.OnRestoreTransactionsStarted();
            }
            PlayerPrefs.SetInt(RestoredKey, 1);
            PlayerPrefs.Save();
            if (StoreEvents.OnRestoreTransactionsFinished != null)
            {
                StoreEvents.OnRestoreTransactionsFinished(true);
            }
        }
    }
}
