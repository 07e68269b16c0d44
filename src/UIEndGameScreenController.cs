/*
 * Shows the end-of-level screen and adds up the reward from the star count. One star gives only
 * the completion reward, two stars add the half-health bonus, and three stars add the full-health
 * bonus as well.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEndGameScreenController : MonoBehaviour
{
    public Text CompleteLevelText;
    public Text HalfHealthText;
    public Text FullHealthText;
    public Text TotalText;

    public Button OkButton;

    Animator _animator;

    // Use this for initialization
    void Awake()
    {
        _animator = GetComponent<Animator>();
    }

    public void Show(int stars)
    {
        gameObject.SetActive(true);
        // The star count also goes to the animator, which can show different results for each
        // count.
        _animator.SetInteger("Stars", stars);
        _animator.SetTrigger("Show");

        int totalReward = 0;
        int healthBonus = 0;

        totalReward += GameProcessManager.LevelCompleteReward;
        CompleteLevelText.text = GameProcessManager.LevelCompleteReward.ToString();

        if (stars >= 2)
        {
            totalReward += GameProcessManager.LevelHalfHealthReward;
            healthBonus += GameProcessManager.LevelHalfHealthReward;
        }
        if (stars >= 3)
        {
            totalReward += GameProcessManager.LevelFullHealthReward;
            healthBonus += GameProcessManager.LevelFullHealthReward;
        }
        // The health bonus text shows the sum of both bonuses; HalfHealthText is not set here.
        FullHealthText.text = healthBonus.ToString();
        TotalText.text = "+$"+totalReward;
    }
}
