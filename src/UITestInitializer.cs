/*
 * Inspector flags applied in Awake reset funds, wipe all PlayerPrefs and mark "Level_01"
 * completed, in that order.
 */
using UnityEngine;
using Magenta;

public class UITestInitializer : MonoBehaviour
{
    public bool delete;
    public bool resetFunds;
    public bool complete1stLevel;
    public int InitFunds;

    void Awake()
    {
        if (resetFunds) ProgressManager.SetFunds(InitFunds);
        if (delete) PlayerPrefs.DeleteAll();
        if (complete1stLevel) ProgressManager.SetLevelState("Level_01", LevelStates.Completed);
    }
}
