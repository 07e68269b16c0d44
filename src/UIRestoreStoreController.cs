/*
 * Asks SoomlaStore to restore purchases, but only once it is initialized and nothing has been
 * restored already.
 */
using UnityEngine;
using Soomla.Store;

public class UIRestoreStoreController : MonoBehaviour {

    public void Restore() {
        if (SoomlaStore.Initialized && !SoomlaStore.TransactionsAlreadyRestored()) {
            SoomlaStore.RestoreTransactions();
        }
    }
}
