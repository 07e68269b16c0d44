/*
 * Pop-up for a placed tower. Show binds it to one tower, places it over the tower's tile on
 * screen, shows the range selector and plays the Show animation. ReadTowerState fills in the
 * upgrade and sell buttons and reruns on every money change, so affordability stays current.
 * Upgrade and Sell first ask the tutorial whether the action is allowed, then act and close
 * through RootCloud. The tower's destroy event unbinds the cloud, and Hide unsubscribes and clears
 * the tower.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeCloudController : MonoBehaviour
{
    public GameObject DisablePanel;

    public UIRootCloudController RootCloud;
    public TowerPlacingController TowerPlacingController;

    public UITurretSelector TurretSelector;

    public Button UpgradeButton;
    public Button SellButton;

    public Text UpgradeButtonText;
    public Text SellButtonText;


    private Animator _animator;
    private RectTransform _rectTransform;
    private TowerBaseController _currentTower;

    void Start()
    {
        _animator = GetComponent<Animator>();
        _rectTransform = GetComponent<RectTransform>();

        GameProcessManager.OnMoneyChanged += ReadTowerState;
    }

    public void Show(TowerBaseController tower)
    {
        // Ignored while already visible, so an open cloud keeps its tower.
        if (!gameObject.active)
        {
            _currentTower = tower;
            ReadTowerState();
            _currentTower.OnDronDestroy += OnTowerDestroy;
            gameObject.SetActive(true);
            Vector3 towerPos = GroundController.GetCloudPosition(tower.CurrentTileController);
            // Screen pixels are scaled to a canvas 1536 units tall; for example, y 540 on a
            // 1080-pixel screen becomes 768.
            _rectTransform.anchoredPosition = Camera.main.WorldToScreenPoint(towerPos) / Screen.height * 1536f;
            TurretSelector.PlaceAndShow(tower.transform.position, tower.Range);
            _animator.SetTrigger("Show");
        }
    }

    private void ReadTowerState()
    {
        if (_currentTower != null)
        {
            // Null means no further level and -1 means locked; any other value is a price compared
            // against current money.
            int? nextLevelPrice = _currentTower.NextLevelPrice;
            if (nextLevelPrice == null)
            {
                UpgradeButton.interactable = false;
                UpgradeButtonText.text = "MAX";
            }
            else if (nextLevelPrice == -1)
            {
                UpgradeButton.interactable = false;
                UpgradeButtonText.text = "LOCKED";
            }
            else
            {
                UpgradeButton.interactable = _currentTower.NextLevelPrice <= GameProcessManager.Money;
                UpgradeButtonText.text = _currentTower.NextLevelPrice.ToString();
            }
            SellButtonText.text = _currentTower.SellPrice.ToString();
        }
    }

    public void Hide()
    {
        if (gameObject.active)
        {
            // The object stays active here; Deactivate turns it off separately.
            _animator.SetTrigger("Hide");
            TurretSelector.Hide();
            DisablePanel.SetActive(false);
            if (_currentTower != null)
            {
                _currentTower.OnDronDestroy -= OnTowerDestroy;
            }
            _currentTower = null;
        }
    }

    /// <summary>
    /// Drops the tower reference first, then closes through RootCloud.
    /// </summary>
    private void OnTowerDestroy()
    {
        if (_currentTower != null)
        {
            _currentTower.OnDronDestroy -= OnTowerDestroy;
            _currentTower = null;
            RootCloud.Hide();
        }
    }

    public void Upgrade()
    {
        if (_currentTower != null)
        {
            if (!TutorialController.TryToInvokeEvent("UpgradeTower"))
            {
                return;
            }

            // After leveling, the buttons and the selector's range are refreshed before the cloud
            // closes.
            _currentTower.LevelUp();
            ReadTowerState();
            TurretSelector.PlaceAndShow(_currentTower.transform.position, _currentTower.Range);
            RootCloud.Hide();
        }
    }

    public void Sell()
    {
        if (_currentTower != null)
        {
            if (!TutorialController.TryToInvokeEvent("SellTower"))
            {
                return;
            }

            _currentTower.Sell();
            RootCloud.Hide();
        }
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
    }

    public void Activate()
    {
        DisablePanel.SetActive(true);
    }
    void OnDestroy()
    {
        GameProcessManager.OnMoneyChanged -= ReadTowerState;
    }
}
