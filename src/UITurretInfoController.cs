/*
 * Shows the localized title and description of the selected toggle. It first releases the
 * UpgradeInfo panel so that only one of the two info panels is visible; UIUpgradeInfoController
 * calls Release here for the opposite switch.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITurretInfoController : MonoBehaviour
{
    private UIToggleController _currentToggleController;
    private UIUpgradeInfoController _upgradeInfoController;

    public Text Title;
    public Text Description;

    void Start()
    {
        _upgradeInfoController = GameObject.Find("UpgradeInfo").GetComponent<UIUpgradeInfoController>();
    }

    public void SetInfoToggle(UIToggleController uiToggleController)
    {
        gameObject.SetActive(true);
        if (_upgradeInfoController != null)
        {
            _upgradeInfoController.Release();
        }
        _currentToggleController = uiToggleController;

        Title.text = SmartLocalization.LanguageManager.Instance.GetTextValue(_currentToggleController.Name);
        Description.text = SmartLocalization.LanguageManager.Instance.GetTextValue(_currentToggleController.Description);

    }

    internal void Release()
    {
        gameObject.SetActive(false);
    }
}
