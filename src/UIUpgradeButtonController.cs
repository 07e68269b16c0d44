/*
 * Drives one node of an upgrade tree: it reads the saved state for UpgradeType, styles itself as
 * locked, available or sold, and draws a line to its parent node or root. Children subscribe to
 * their parent's OnUpgrade event, which SetSoldAndSave raises, so buying a parent makes its
 * children available. Selecting a node sends it to the UpgradeInfo panel, which calls SetReleased
 * on the previously selected node. Visuals are reapplied on a language change so the localized
 * sold label refreshes.
 */
using Magenta;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeButtonController : MonoBehaviour
{
    private UIUpgradeInfoController _infoController;
    private GameObject _line;
    private bool _linesAreSetted;

    public GameObject LinePrefab;
    public string LineContainerName;

    public Image BgImage;
    public Image IconImage;

    public Sprite BoughtSprite;
    public Sprite NormalSprite;

    public Color NormalColor;
    public Color DisabledColor;
    public Color SelectedColor;

    public Color NormalTextColor;
    public Color DisabledTextColor;
    public Color SoldTextColor;

    public UIUpgradeButtonController ParentController;
    public RectTransform RootGameObject;
    public Text PriceLabel;

    public string Name;
    [Multiline]
    public string Description;
    public string UpgradeValue;
    public int UpgradePrice;
    public string AnalyticsName;

    public string UpgradeType;
    public bool SoldOnStart;

    [HideInInspector]
    public UpgradeStates State = UpgradeStates.Available;

    void Awake()
    {
        // The saved state wins, except that SoldOnStart forces Sold, persists it and re-reads it,
        // so State matches storage.
        State = ProgressManager.GetUpgrade(UpgradeType);
        if (SoldOnStart && State != UpgradeStates.Sold)
        {
            ProgressManager.SetUpgrade(UpgradeType, UpgradeStates.Sold);
            State = ProgressManager.GetUpgrade(UpgradeType);
        }
        switch (State)
        {
            case UpgradeStates.Locked:
                SetLocked();
                break;
            case UpgradeStates.Available:
                SetAvailable();
                break;
            case UpgradeStates.Sold:
                SetSold();
                break;
        }

        if (ParentController != null)
        {
            // The parent's OnDestroy clears its whole event, so this subscription lasts as long as
            // the parent.
            ParentController.OnUpgrade += OnParentSold;
        }

        // If no UpgradeInfo object exists, SetSelected only recolors the node.
        var infoController = GameObject.Find("UpgradeInfo");
        if (infoController != null)
        {
            _infoController = infoController.GetComponent<UIUpgradeInfoController>();
        }
    }

    void Start()
    {
        var languageManager = LanguageManager.Instance;
        // Subscribe to the change language event.
        languageManager.OnChangeLanguage += OnChangeLanguage;

        // The visuals are applied again after subscribing; UpdateState may then promote a node
        // that is not sold to Available.
        switch (State)
        {
            case UpgradeStates.Locked:
                SetLocked();
                break;
            case UpgradeStates.Available:
                SetAvailable();
                break;
            case UpgradeStates.Sold:
                SetSold();
                break;
        }

        UpdateState();
    }

    /// <summary>
    /// Rerunning the setter refreshes the texts, mainly the localized sold label; the price text is
    /// not localized.
    /// </summary>
    void OnChangeLanguage(LanguageManager thisLanguageManager)
    {
        switch (State)
        {
            case UpgradeStates.Locked:
                SetLocked();
                break;
            case UpgradeStates.Available:
                SetAvailable();
                break;
            case UpgradeStates.Sold:
                SetSold();
                break;
        }
    }

    void OnDestroy()
    {
        if (LanguageManager.HasInstance)
        {
            // Remember to always unsubscribe from the change language event when destroying!
            LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
        }
        // Drops every child subscriber held by this node's event.
        OnUpgrade = null;
    }

    /// <summary>
    /// Places the line at this node, turns its x axis along the offset from RootGameObject and
    /// stretches it to that length; for example, an offset of (30, 40) gives a 50-unit line at
    /// about 53 degrees. Uses localPosition, while PlaceLine uses anchoredPosition.
    /// </summary>
    private void PlaceRootLine()
    {
        _line = Instantiate(LinePrefab.gameObject);
        var lineContrainer = GameObject.Find(LineContainerName);
        // A missing container named LineContainerName makes this throw.
        _line.transform.SetParent(lineContrainer.transform);

        var lineRect = _line.GetComponent<RectTransform>();
        var rect = GetComponent<RectTransform>();

        Vector2 pos = rect.localPosition;
        lineRect.localPosition = pos;

        Vector2 parentPos = RootGameObject.localPosition;
        var diff = pos - parentPos;
        var quaternion = Quaternion.FromToRotation(Vector3.right, diff);

        lineRect.rotation = quaternion;
        // SetParent keeps the world transform by default, so the local scale is reset to 1 after
        // reparenting.
        lineRect.localScale = new Vector3(1, 1, 1);
        lineRect.sizeDelta = new Vector2(diff.magnitude, lineRect.sizeDelta.y);
    }

    /// <summary>
    /// Same construction as PlaceRootLine, measured from the parent node's anchored position.
    /// </summary>
    private void PlaceLine()
    {
        _line = Instantiate(LinePrefab.gameObject);
        var lineContrainer = GameObject.Find(LineContainerName);
        _line.transform.SetParent(lineContrainer.transform);

        var lineRect = _line.GetComponent<RectTransform>();
        var rect = GetComponent<RectTransform>();

        var pos = rect.anchoredPosition;
        lineRect.anchoredPosition = pos;

        var parentPos = ParentController.GetComponent<RectTransform>().anchoredPosition;
        var diff = pos - parentPos;
        var quaternion = Quaternion.FromToRotation(Vector3.right, diff);

        lineRect.rotation = quaternion;
        lineRect.localScale = new Vector3(1, 1, 1);
        lineRect.sizeDelta = new Vector2(diff.magnitude, lineRect.sizeDelta.y);
    }

    private void OnParentSold()
    {
        SetAvailable();
    }

    void Update()
    {
        // Runs once, on the first frame after Awake and Start.
        if (!_linesAreSetted)
        {
            _linesAreSetted = true;
            if (ParentController != null)
            {
                PlaceLine();
            }
            if (RootGameObject != null)
            {
                PlaceRootLine();
            }
        }
    }

    /// <summary>
    /// A root node becomes Available unless it is sold. A child becomes Available only if its
    /// parent is already Sold; otherwise it keeps its saved state.
    /// </summary>
    private void UpdateState()
    {
        if (ParentController != null)
        {
            if (State != UpgradeStates.Sold)
            {
                if (ParentController.State == UpgradeStates.Sold)
                {
                    SetAvailable();
                }
            }
        }
        else
        {
            if (State != UpgradeStates.Sold)
            {
                SetAvailable();
            }
        }
    }

    private void SetSold()
    {
        State = UpgradeStates.Sold;
        // Sold nodes stay interactable and therefore stay selectable.
        GetComponent<Button>().interactable = true;
        BgImage.sprite = BoughtSprite;

        BgImage.color = NormalColor;
        IconImage.color = NormalColor;
        PriceLabel.color = SoldTextColor;
        PriceLabel.text = LanguageManager.Instance.GetTextValue("INFO_UPGRADESOLD");
    }

    private void SetAvailable()
    {
        State = UpgradeStates.Available;
        PriceLabel.text = "$" + UpgradePrice;
        GetComponent<Button>().interactable = true;
        BgImage.sprite = NormalSprite;
        BgImage.color = NormalColor;
        IconImage.color = NormalColor;
        PriceLabel.color = NormalTextColor;
        PriceLabel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Changes only the colors and label; the sprite and interactable setting stay as they were.
    /// </summary>
    private void SetLocked()
    {
        State = UpgradeStates.Locked;
        PriceLabel.text = "$" + UpgradePrice;
        BgImage.color = DisabledColor;
        IconImage.color = DisabledColor;
        PriceLabel.color = DisabledTextColor;
        PriceLabel.gameObject.SetActive(true);
    }

    public delegate void OnUpgradeHandler();
    public event OnUpgradeHandler OnUpgrade;

    void OnDrawGizmosSelected()
    {
        if (ParentController != null)
        {
            Gizmos.color = Color.magenta;
            Gizmos.DrawLine(gameObject.transform.position, ParentController.transform.position);
        }
    }

    /// <summary>
    /// Updates the visuals, persists the state, then notifies children, which switch to Available.
    /// </summary>
    public void SetSoldAndSave()
    {
        SetSold();
        ProgressManager.SetUpgrade(UpgradeType, UpgradeStates.Sold);
        if (OnUpgrade != null)
        {
            OnUpgrade();
        }
    }

    public void SetSelected()
    {
        // The panel is told first because it releases the previously selected node before this one
        // is tinted.
        if (_infoController != null)
        {
            _infoController.SetInfoButton(this);
        }

        BgImage.color = SelectedColor;
        IconImage.color = SelectedColor;
    }

    /// <summary>
    /// Restores the unselected tint. Locked also restores the disabled text color; other states
    /// keep the text color set by SetSold or SetAvailable.
    /// </summary>
    public void SetReleased()
    {
        if (State == UpgradeStates.Locked)
        {
            BgImage.color = DisabledColor;
            IconImage.color = DisabledColor;
            PriceLabel.color = DisabledTextColor;
        }
        else
        {
            BgImage.color = NormalColor;
            IconImage.color = NormalColor;
        }
    }
}
