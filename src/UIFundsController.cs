/*
 * Shows the current funds as "$" followed by the amount and refreshes the text whenever funds
 * change.
 */
using Magenta;
using UnityEngine;
using UnityEngine.UI;

public class UIFundsController : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	    UpdateFunds();
        ProgressManager.OnFundsChange += UpdateFunds;
	}

    void UpdateFunds()
    {
        GetComponent<Text>().text = "$" + ProgressManager.GetFunds();
    }

    void OnDestroy()
    {
        // Unsubscribes from the static event when the object is destroyed.
        ProgressManager.OnFundsChange -= UpdateFunds;
    }
}
