/*
 * Shows details for the selected level and starts it. ShowPanelWithLevel must run first: it copies
 * the button's four tower levels into the level lines, keeps the button and level name, fills the
 * localized title and description and the image, and plays the show animations. LaunchLevel then
 * builds GameProcessManager's allowed upgrade list and tower caps from that stored button and
 * loads the level. Hide only fires animations; Deactivate is what turns the object off.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using Magenta;
using System.Collections.Generic;

public class UILevelDescriptionController : MonoBehaviour {
    Animator _animator;
    string _levelName;
    UILevelButtonController _selectedLevelButtonController;

    public Text LevelTitle;
    public Text Description;
    public Image LevelImage;
    public UIBackMaskController BackMask;

    public UIMapTowerLevelsController MgLevelsLine,
                                       CannonLevelsLine,
                                       SniperLevelsLine,
                                       FreezeLevelsLine;

    public TowerUpgradeContainer[] MgTowerUpgradeContainer;
    public TowerUpgradeContainer[] CannonTowerUpgradeContainer;
    public TowerUpgradeContainer[] SniperTowerUpgradeContainer;
    public TowerUpgradeContainer[] FreezeTowerUpgradeContainer;


    void Awake()
    {
        _animator = GetComponent<Animator>();
        
    }

	public void ShowPanelWithLevel(UILevelButtonController levelButton)
    {        
        MgLevelsLine.ApplyLevels(levelButton.MgLevel);
        CannonLevelsLine.ApplyLevels(levelButton.CannonLevel);
        SniperLevelsLine.ApplyLevels(levelButton.SniperLevel);
        FreezeLevelsLine.ApplyLevels(levelButton.FreezeLevel);

        _selectedLevelButtonController = levelButton;

        _levelName = levelButton.LevelName;
		// The button's LevelTitle and Description hold localization keys, not display text.
		LevelTitle.text = LanguageManager.Instance.GetTextValue (levelButton.LevelTitle);
		Description.text = LanguageManager.Instance.GetTextValue (levelButton.Description);
        LevelImage.sprite = levelButton.LevelImage;
        // The object is activated before the trigger, so the panel can be shown again after
        // Deactivate turned it off.
        this.gameObject.SetActive(true);
        _animator.SetTrigger("Show");
        BackMask.Show();
    }

    public void Hide()
    {
        _animator.SetTrigger("Hide");
        BackMask.Hide();
    }
	public void LaunchLevel()
    {
        // Before any level is selected, the name is null and launching does nothing.
        if (_levelName != null)
        {
            // A fresh list replaces the one from any earlier launch, so upgrades do not pile up
            // across levels.
            GameProcessManager.AllowedUpgrades = new List<string>();

            foreach (TowerUpgradeContainer tc in MgTowerUpgradeContainer)
            {
                // Upgrade numbers up to the cap pass. For example, with MgLevel 2 and containers
                // numbered 1, 2 and 3, only the first two names are added.
                if (tc.UpgradeNumber <= _selectedLevelButtonController.MgLevel) GameProcessManager.AllowedUpgrades.Add(tc.UpgradeName);
            }
            foreach (TowerUpgradeContainer tc in CannonTowerUpgradeContainer)
            {
                if (tc.UpgradeNumber <= _selectedLevelButtonController.CannonLevel) GameProcessManager.AllowedUpgrades.Add(tc.UpgradeName);
            }
            foreach (TowerUpgradeContainer tc in SniperTowerUpgradeContainer)
            {
                if (tc.UpgradeNumber <= _selectedLevelButtonController.SniperLevel) GameProcessManager.AllowedUpgrades.Add(tc.UpgradeName);
            }
            foreach (TowerUpgradeContainer tc in FreezeTowerUpgradeContainer)
            {
                if (tc.UpgradeNumber <= _selectedLevelButtonController.FreezeLevel) GameProcessManager.AllowedUpgrades.Add(tc.UpgradeName);
            }

            GameProcessManager.MgMaxLevel = _selectedLevelButtonController.MgLevel;
            GameProcessManager.CannonMaxLevel = _selectedLevelButtonController.CannonLevel;
            GameProcessManager.SniperMaxLevel = _selectedLevelButtonController.SniperLevel;
            GameProcessManager.FreezeMaxLevel = _selectedLevelButtonController.FreezeLevel;
            // The caps and upgrade list are set before loading, so they are in place for the
            // level.
            LevelManager.LoadCurrentPlayableLevel(_levelName);
        }
    }

    public void Deactivate()
    {
        this.gameObject.SetActive(false);
    }
}
