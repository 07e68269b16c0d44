/*
 * Drives one level button on the map. Awake shows as many star images as the level's stored score
 * and tints them all with the color for that score. OnEnable unlocks a closed level when it has no
 * parent, its parent is completed or OpenedOnStart is set, and then fires animator triggers that
 * match the state. SelectLevel passes this button to the description panel, which reads the tower
 * levels and panel fields from it. SetOpened clears the just-opened flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Magenta;
using SmartLocalization;

public class UILevelButtonController : MonoBehaviour
{
    bool _justOpened;
	Button _button;
	UILevelDescriptionController _levelDescription;
	
    public Image ImageObject;
	public Text TitleObject;
	public string LevelName;
	public Image[] Stars;
	public HorizontalLayoutGroup StarsLayout;
	public Color OneStarColor;
	public Color TwoStarsColor;
	public Color ThreeStarsColor;

    /// <summary>
    /// These caps are read by the description panel to fill its level lines and to build the
    /// allowed upgrade list.
    /// </summary>
    public int MgLevel = 3, CannonLevel = 3, SniperLevel = 3, FreezeLevel = 3;

    public UILevelButtonController ParentLevel;

    /// <summary>
    /// Each get and set goes through ProgressManager keyed by LevelName, so the value lives there
    /// and not in this component.
    /// </summary>
    public LevelStates State 
    {
        get
        {
            return ProgressManager.GetLevelState(LevelName);
        }
        set
        {
            ProgressManager.SetLevelState(LevelName, value);
        }
    }

    Animator _animator;

	// Panel information fields
	public string LevelTitle;
	[Multiline]
	public string Description;
	public Sprite LevelImage;
    public bool OpenedOnStart;
    //Awake is always called before any Start functions
    void Awake()
    {
        _animator = GetComponent<Animator>();
		_button = GetComponent<Button>();
		// The panel is found by exact object name, and GameObject.Find returns only active
		// objects, so the panel must be active when this Awake runs.
		_levelDescription = GameObject.Find("LevelDecriptionPanel").GetComponent<UILevelDescriptionController>();

		var starNumber = ProgressManager.GetLevelScore(LevelName);
		foreach (var star in Stars) {
			star.gameObject.SetActive(false);
		}
		// The score must not exceed Stars.Length, or the indexing throws.
		for (int i = 0; i < starNumber; i++) {
			Stars[i].gameObject.SetActive(true);
		}
		// A score of 0 or above 3 falls to the default case and leaves the stars white.
		var starColor = Color.white;
		switch (starNumber) {
		case 1:
			starColor = OneStarColor;
			break;
		case 2:
			starColor = TwoStarsColor;
			break;
		case 3:
			starColor = ThreeStarsColor;
			break;
		default:
			break;
		}
		foreach (var star in Stars) {
			star.color = starColor;
		}
	}

    // Use this for initialization
    void Start()
    {
		
	}

    void OnEnable()
    {
        // This is reset on each enable because an earlier pass through the Closed case disabled
        // the button.
        _button.interactable = true;
        if (State == LevelStates.Closed)
        {
            // For example, a closed level whose parent is only Opened stays closed unless
            // OpenedOnStart is set.
            if (ParentLevel == null || ParentLevel.State == LevelStates.Completed || OpenedOnStart)
            {
                State = LevelStates.Opened;
                _justOpened = true;
            }
        }
        
        if (_justOpened)
        {
            _animator.SetTrigger("Opening");
            
        } switch (State)
        {
            case LevelStates.Closed:
                _animator.SetTrigger("Closed");
                _button.interactable = false;
                break;
            case LevelStates.Opened:
                // When the level was just unlocked, "Opening" already fired above, so "Opened" is
                // skipped to avoid a second trigger.
                if (!_justOpened) _animator.SetTrigger("Opened");
                break;
            case LevelStates.Completed:
                _animator.SetTrigger("Completed");                
                break;
        }
    }

    public void SelectLevel()
    {
		_levelDescription.ShowPanelWithLevel(this);
    }

    /********** IAnimationEvents ********/

    public void SetOpened()
    {
        // Once the flag is cleared, later OnEnable calls on an opened level fire "Opened" instead
        // of replaying "Opening".
        _justOpened = false;

    }


    /// <summary>
    /// Editor-only line from this button to its parent level, which shows the unlock dependency
    /// checked in OnEnable.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.magenta;
        if (ParentLevel != null)
        {
            Gizmos.DrawLine(this.transform.position, ParentLevel.transform.position);
        }
    }

	
}
