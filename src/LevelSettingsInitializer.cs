/*
 * In Awake, copies a level's inspector settings into GameProcessManager: starting money and lives,
 * screen anchors and rewards. Because it runs in Awake, the values are in place before any Start
 * method reads them.
 */
using UnityEngine;

public class LevelSettingsInitializer : MonoBehaviour {

    public Vector2 TopAnchor;
    public Vector2 BottomAnchor;
    public Vector2 LeftAnchor;
    public Vector2 RightAnchor;

    public int StartFunds = 100;
    public int StartLifes = 10;
    public int LevelCompleteReward = 100;

    void Awake()
    {
        GameProcessManager.SetMoney(StartFunds);
        GameProcessManager.SetLifes(StartLifes);

        // The Vector2 anchors convert implicitly to Vector3, with z set to 0.
        GameProcessManager.TopAnchor = TopAnchor;
        GameProcessManager.BottomAnchor = BottomAnchor;
        GameProcessManager.LeftAnchor = LeftAnchor;
        GameProcessManager.RightAnchor = RightAnchor;
        GameProcessManager.Lifes = StartLifes;
        GameProcessManager.Money = StartFunds;
        GameProcessManager.LevelCompleteReward = LevelCompleteReward;
        // Both bonus rewards are a fifth of the completion reward under integer division. For
        // example, 100 gives 20 each, and 12 gives 2 each.
        GameProcessManager.LevelHalfHealthReward = LevelCompleteReward / 5;
        GameProcessManager.LevelFullHealthReward = LevelCompleteReward / 5;
    }

}
