/*
 * A popup that places a mine or teleport tower on a clicked tile. Show works only while the popup
 * is inactive: it stores the tile, positions the popup over the tile in canvas units, moves the
 * cell selector and plays "Show". Update keeps each button interactable to match
 * TowerPlacingController's readiness flags. The place methods pass through the tutorial gate,
 * place the tower and ask RootCloud to hide all clouds, which calls back into Hide here.
 */
using UnityEngine;
using UnityEngine.UI;
using Magenta;

public class UIRoadTowerCloudController : MonoBehaviour
{
    Animator _animator;
    TileController _currentTile;

    public Sprite LockedButton;
    public GameObject DisablePanel;
    public UIRootCloudController RootCloud;
    public TowerPlacingController TowerPlacingController;
    public GameObject CellSelector;

    public Button MineButton, TeleportButton;

    RectTransform _rectTransform;

    void Awake()
    {
        _animator = GetComponent<Animator>();
        _rectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {
        if (this.gameObject.active)
        {
            MineButton.interactable = TowerPlacingController.MineIsReady;
            TeleportButton.interactable = TowerPlacingController.TeleportIsReady;
        }
    }

    public void PlaceMineTower()
    {
        if (!TutorialController.TryToInvokeEvent("PlaceMine")) return; //проверят можно ли делать это сейчас

        // The third argument is 0 here, where the simple tower cloud passes an install price.
        TowerPlacingController.PlaceTower(_currentTile, TowerType.Mine, 0);
        RootCloud.Hide();
    }

    public void PlaceTeleportTower()
    {
        if (!TutorialController.TryToInvokeEvent("PlaceTeleport")) return; //проверят можно ли делать это сейчас

        TowerPlacingController.PlaceTower(_currentTile, TowerType.Teleport, 0);
        RootCloud.Hide();
    }

    public void Show(TileController tileController)
    {
        //tileController - тайл, где надо строить (кликнутый), т.е. ячейка
        if (!this.gameObject.active)
        {
            // The tile is kept for the place methods and cleared again in Hide.
            _currentTile = tileController;
            this.gameObject.SetActive(true);
            Vector3 position = GroundController.GetCloudPosition(tileController);
            // Screen pixels are scaled by 1536 / Screen.height. For example, point (400, 300) on a
            // 768-pixel-high screen becomes (800, 600).
            _rectTransform.anchoredPosition = Camera.main.WorldToScreenPoint(position) / Screen.height * 1536f;
            CellSelector.SetActive(true);
            CellSelector.transform.position = tileController.transform.position;
            _animator.SetTrigger("Show");
		}
	}

    public void Hide()
    {
        if(this.gameObject.active)
        {
            // Hide only fires the animation; the object stays active until Deactivate, so Show
            // ignores calls until then.
            _currentTile = null;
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
}
