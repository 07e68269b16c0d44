/*
 * A popup that offers the four basic towers on a clicked tile. Awake reads each tower's install
 * price from its prefab, shows the prices and locks any tower whose price is -1. It also
 * subscribes UpdateButtons to money changes, which enables an unlocked button only when the player
 * can afford it. Show positions the popup over the tile, refreshes the buttons and animates in.
 * Each place method passes the tutorial gate, places the tower with its price and asks RootCloud
 * to hide every cloud, which calls back into Hide here.
 */
using UnityEngine;
using UnityEngine.UI;
using Magenta;

public class UISimpleTowerCloudController : MonoBehaviour
{
    Animator _animator;
    TileController _currentTile;

    /// <summary>
    /// A price of -1 marks a tower as unavailable: its button is locked in Awake and skipped by
    /// UpdateButtons.
    /// </summary>
    int _machineGunInstallPrice;
    int _cannonInstallPrice;
    int _sniperInstallPrice;
    int _freezeInstallPrice;

    RectTransform _rectTransform;

    public GameObject DisablePanel;

    public UIRootCloudController RootCloud;
    public TowerPlacingController TowerPlacingController;
    public Sprite LockedButton;
    public GameObject CellSelector;

    public Button MachineGunButton;
    public Button CannonButton;
    public Button SniperButton;
    public Button FreezeButton;

    public Text MachinegunPriceText,
                CannonPriceText,
                SniperPriceText,
                FreezePriceText;

    Sprite MGButtonSprite;
    Sprite CannonButtonSprite;
    Sprite SniperButtonSprite;
    Sprite FreezeButtonSprite;

    void Awake()
    {
        _animator = GetComponent<Animator>();
        _rectTransform = GetComponent<RectTransform>();
        
        // Subscribed in Awake and removed in OnDestroy, so a destroyed popup is not called on
        // money changes.
        GameProcessManager.OnMoneyChanged += UpdateButtons;

        // Each price is read from the prefab's ObjectContainer child, so TowerPlacingController
        // and its four tower prefabs must be set before Awake. The freeze tower reads
        // FreezeTowerController; the others read GunsTowerController.
        _machineGunInstallPrice = TowerPlacingController.MachineGunTower.GetComponent<ObjectContainer>().ChildController.GetComponent<GunsTowerController>().InstallPrice;
        _cannonInstallPrice = TowerPlacingController.CannonTower.GetComponent<ObjectContainer>().ChildController.GetComponent<GunsTowerController>().InstallPrice;
        _sniperInstallPrice = TowerPlacingController.SniperTower.GetComponent<ObjectContainer>().ChildController.GetComponent<GunsTowerController>().InstallPrice;
        _freezeInstallPrice = TowerPlacingController.FreezeTower.GetComponent<ObjectContainer>().ChildController.GetComponent<FreezeTowerController>().InstallPrice;

        MachinegunPriceText.text = _machineGunInstallPrice.ToString();
        CannonPriceText.text = _cannonInstallPrice.ToString();
        SniperPriceText.text = _sniperInstallPrice.ToString();
        FreezePriceText.text = _freezeInstallPrice.ToString();

        MGButtonSprite = MachineGunButton.image.sprite;
        CannonButtonSprite = CannonButton.image.sprite;
        SniperButtonSprite = SniperButton.image.sprite;
        FreezeButtonSprite = FreezeButton.image.sprite;

        // Locked buttons get the locked sprite and empty price text. UpdateButtons never touches
        // them, so they stay disabled for the whole level.
        if (_machineGunInstallPrice == -1)
        {
            MachineGunButton.interactable = false;            
            MachineGunButton.image.sprite = LockedButton;
            MachinegunPriceText.text = string.Empty;
        }
        if (_cannonInstallPrice == -1)
        {
            CannonButton.interactable = false;
            CannonButton.image.sprite = LockedButton;
            CannonPriceText.text = string.Empty;
        }
        if (_sniperInstallPrice == -1)
        {
            SniperButton.interactable = false;
            SniperButton.image.sprite = LockedButton;
            SniperPriceText.text = string.Empty;
        }
        if (_freezeInstallPrice == -1)
        {
            FreezeButton.interactable = false;
            FreezeButton.image.sprite = LockedButton;
            FreezePriceText.text = string.Empty;
        }
    }

    private void UpdateButtons()
    {        
        // Money can change while the popup is hidden, and those updates are skipped; Show calls
        // this again to catch up.
        if (this.gameObject.active)
        {
            // Uses less-or-equal. For example, price 150 enables the button at 150 money and
            // disables it at 120.
            if (_machineGunInstallPrice != -1) MachineGunButton.interactable = _machineGunInstallPrice <= GameProcessManager.Money;
            if (_cannonInstallPrice != -1) CannonButton.interactable = _cannonInstallPrice <= GameProcessManager.Money;
            if (_sniperInstallPrice != -1) SniperButton.interactable = _sniperInstallPrice <= GameProcessManager.Money;
            if (_freezeInstallPrice != -1) FreezeButton.interactable = _freezeInstallPrice <= GameProcessManager.Money;
        }
    }

    public void PlaceMachineGunTower()
    {
        if (!TutorialController.TryToInvokeEvent("PlaceMG")) return; //проверят можно ли делать это сейчас

        // _currentTile is the tile stored by Show; Hide resets it to null.
        TowerPlacingController.PlaceTower(_currentTile, TowerType.MG, _machineGunInstallPrice);
        RootCloud.Hide();
    }
    public void PlaceCannonTower()
    {        
        if (!TutorialController.TryToInvokeEvent("PlaceCannon")) return; //проверят можно ли делать это сейчас

        TowerPlacingController.PlaceTower(_currentTile, TowerType.Cannon, _cannonInstallPrice);
        RootCloud.Hide();        
    }

    public void PlaceSniperTower()
    {
        if (!TutorialController.TryToInvokeEvent("PlaceSniper")) return; //проверят можно ли делать это сейчас

        TowerPlacingController.PlaceTower(_currentTile, TowerType.Sniper, _sniperInstallPrice);
        RootCloud.Hide();        
    }

    public void PlaceFreezeTower()
    {
        if (!TutorialController.TryToInvokeEvent("PlaceFreeze")) return; //проверят можно ли делать это сейчас

        TowerPlacingController.PlaceTower(_currentTile, TowerType.Freeze, _freezeInstallPrice);
        RootCloud.Hide();        
    }

    public void Show(TileController tileController)
    {
        //tileController - тайл, где надо строить (кликнутый), т.е. ячейка
        if (!this.gameObject.active)
        {
            _currentTile = tileController;
            this.gameObject.SetActive(true);

            Vector3 position = GroundController.GetCloudPosition(tileController);
            // Screen pixels are scaled by 1536 / Screen.height. For example, point (400, 300) on a
            // 768-pixel-high screen becomes (800, 600).
            _rectTransform.anchoredPosition = Camera.main.WorldToScreenPoint(position) / Screen.height * 1536f;
            CellSelector.SetActive(true);
            CellSelector.transform.position = tileController.transform.position;
            // Refreshed before animating in, because money changes while hidden were ignored.
            UpdateButtons();
            _animator.SetTrigger("Show");
        }
    }

    public void Hide()
    {
        if (this.gameObject.active)
        {
            _currentTile = null;
            // The object stays active after this until Deactivate runs, and Show ignores calls
            // until then.
            _animator.SetTrigger("Hide");
            CellSelector.SetActive(false);
            // DisablePanel is turned on by Activate and turned off here.
            DisablePanel.SetActive(false);
        }
    }

    public void Deactivate()
    {
        this.gameObject.SetActive(false);            
    }

    public void Activate()
    {
        DisablePanel.SetActive(true);
    }

    void OnDestroy()
    {
        GameProcessManager.OnMoneyChanged -= UpdateButtons;
    }
}
