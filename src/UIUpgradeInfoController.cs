/*
 * Detail panel for the selected upgrade node. SetInfoButton hides the turret info panel, releases
 * the previously selected node and shows the localized title, description and price. It also shows
 * exactly one of the buy button, the purchased label or the locked label. On each funds change it
 * redraws the current node, so the buy button's enabled state follows the balance. Buying marks
 * the node sold and saved, which notifies its children, and then spends the price.
 */
using Magenta;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeInfoController : MonoBehaviour
{
    private UIUpgradeButtonController _currentUpgradeController;
    private UITurretInfoController _turretInfo;

    public Text Title;
    public Text Description;

    public Text Price;
    public Text Purchased;
    public Text Locked;

    public Button BuyButton;

    void Start()
    {
        _turretInfo = GameObject.Find("TurretInfo").GetComponent<UITurretInfoController>();
        ProgressManager.OnFundsChange += UpdateFunds;
    }

    private void UpdateFunds()
    {
        if (_currentUpgradeController != null)
        {
            SetInfoButton(_currentUpgradeController);
        }
    }

    public void SetInfoButton(UIUpgradeButtonController uiUpgradeButtonController)
    {
        gameObject.SetActive(true);
        if (_turretInfo != null)
        {
            _turretInfo.Release();
        }
        // Clicking the same node again does not release it, so its selected tint stays.
        if (_currentUpgradeController != null && _currentUpgradeController != uiUpgradeButtonController)
        {
            _currentUpgradeController.SetReleased();
        }
        _currentUpgradeController = uiUpgradeButtonController;

        Title.text = LanguageManager.Instance.GetTextValue(_currentUpgradeController.Name);
        Description.text = LanguageManager.Instance.GetTextValue(_currentUpgradeController.Description);
        // A zero price shows a dash instead of $0.
        if (_currentUpgradeController.UpgradePrice != 0)
        {
            Price.text = LanguageManager.Instance.GetTextValue("INFO_UPGRADEPRICE") + " $" + _currentUpgradeController.UpgradePrice;
        }
        else
        {
            Price.text = LanguageManager.Instance.GetTextValue("INFO_UPGRADEPRICE") + " -";
        }

        if (_currentUpgradeController.State == UpgradeStates.Sold)
        {
            BuyButton.gameObject.SetActive(false);
            Purchased.gameObject.SetActive(true);
            Locked.gameObject.SetActive(false);
        }
        else if (_currentUpgradeController.State == UpgradeStates.Locked)
        {
            BuyButton.gameObject.SetActive(false);
            Purchased.gameObject.SetActive(false);
            Locked.gameObject.SetActive(true);
        }
        else
        {
            // Only Available nodes get a buy button, enabled when funds cover the price; with 100
            // funds and a price of 150, it stays disabled.
            BuyButton.interactable = ProgressManager.GetFunds() >= _currentUpgradeController.UpgradePrice;
            BuyButton.gameObject.SetActive(true);
            Purchased.gameObject.SetActive(false);
            Locked.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Requires a selected node; the sold state is saved before funds are spent.
    /// </summary>
    public void BuyCurrentUpgrade()
    {
        _currentUpgradeController.SetSoldAndSave();
        ProgressManager.SpentFunds(_currentUpgradeController.UpgradePrice);
        BuyButton.gameObject.SetActive(false);
        Purchased.gameObject.SetActive(true);
    }

    /// <summary>
    /// Untints the current node and hides the panel; UITurretInfoController calls this when it
    /// opens.
    /// </summary>
    public void Release()
    {
        if (_currentUpgradeController != null)
        {
            _currentUpgradeController.SetReleased();
        }
        _currentUpgradeController = null;
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        ProgressManager.OnFundsChange -= UpdateFunds;
    }
}
