/*
 * Serves as the base for tower menu panels, holding the shared UI references and the abstract
 * actions each panel implements. Activate only turns on DisablePanel, and Deactivate hides the
 * whole panel object. The two protected ColorBlock fields have no assignment here and are left to
 * subclasses.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Базовый скрипт для общих объектов в меню,вызываемых при тапе по турели
/// </summary>
public abstract class UICloudController : MonoBehaviour
{ 
    protected Animator _animator;
    public GameObject DisablePanel;
    public Sprite[] LevelsImages;
    public Sprite MaxLevelImage;
    public Text LevelText;
    public Text TitleText;

    public Button SellButton;
    public Button UpgradeButton;

    public Text SellButtonText;
    public Text UpgradeButtonText;

    protected ColorBlock _initialColors;
    protected ColorBlock _maxColors;

    public abstract void ReadObjectSettings();
    public abstract void Upgrade();
    public abstract void Sell();
    public abstract void Show();
    public abstract void Hide();
    public abstract void OnDestroy();
    public abstract void OnMoneyChange();
    public abstract void OnCurrentObjectDestroy();

    /// <summary>
    /// Turns on DisablePanel without changing the panel's own active state.
    /// </summary>
    public void Activate()
    {
        DisablePanel.SetActive(true);
    }

    public void Deactivate()
    {
       gameObject.SetActive(false); 
    }
}
