/*
 * Persists across scene loads and initializes the store and progress manager only when the store
 * is not yet initialized.
 */
using Magenta;
using Soomla.Store;
using UnityEngine;

public class StoreInitializer : MonoBehaviour
{
    void Start()
    {
        Debug.Log("INit");
        DontDestroyOnLoad(this);

        if (!SoomlaStore.Initialized)
        {
            SoomlaStore.Initialize(new GameStoreAndroid());
            ProgressManager.Init();
        }
    }
  

}
