/*
 * Rewarded-ad tests on the main menu. A watched reward adds 100 funds and bumps rewardCounter. The
 * rewardDay and rewardCounter values in PlayerPrefs decide whether the button works or shows a
 * countdown.
 */
using System;
using Magenta;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rewarded-ad button and its flash.
/// </summary>
public class MenuRewardTests : MenuTests
{
    [Fact]
    public void WatchedRewardPays100AndTheButtonFlashesWhileAvailable()
    {
        StartToMenu();
        Image flash = MainScene.Reward.GetComponent<Image>();
        Assert.True(MainScene.Reward.GetComponent<Button>().interactable);
        Assert.Equal("Watch a video for a reward", MainScene.RewardLabel.text);
        Host.Frames(10);
        // After ten frames the flash has moved the button's colour off white.
        Assert.NotEqual(Color.white, flash.color);

        Host.Tap(MainScene.Reward.gameObject);
        Host.Frames(2);
        Assert.Equal(100, ProgressManager.GetFunds());
        Assert.Equal("$100", MainScene.Funds.text);
        Assert.Equal(1, PlayerPrefs.GetInt("rewardCounter", 0));
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void LimitReachedYesterdayLetsARewardBeWatchedToday()
    {
        PlayerPrefs.SetInt("rewardCounter", 10);
        // A counter at the limit of 10 dated yesterday is reset, so today's watch counts as 1.
        PlayerPrefs.SetString("rewardDay", DateTime.Today.AddDays(-1).ToString("yyyyMMdd"));
        StartToMenu();
        Assert.True(MainScene.Reward.GetComponent<Button>().interactable);

        Host.Tap(MainScene.Reward.gameObject);
        Host.Frames(2);
        Assert.Equal(100, ProgressManager.GetFunds());
        Assert.Equal(1, PlayerPrefs.GetInt("rewardCounter", 0));
    }

    [Fact]
    public void RewardPaysOnlyOnSuccessAndPastTheLimitShowsTheCountdown()
    {
        StartToMenu();
        // A failed watch pays nothing.
        MainScene.Reward.RewardComplete(false);
        Assert.Equal(0, ProgressManager.GetFunds());

        PlayerPrefs.SetInt("rewardCounter", 10);
        PlayerPrefs.SetString("rewardDay", DateTime.Today.ToString("yyyyMMdd"));
        // 200 frames let the menu pick up that the limit was reached today. The button locks, the
        // label becomes an hh:mm:ss countdown and the flash stops at white.
        Host.Frames(200);
        Assert.False(MainScene.Reward.GetComponent<Button>().interactable);
        Assert.Matches(@"^\d\d:\d\d:\d\d$", MainScene.RewardLabel.text);
        Assert.Equal(Color.white, MainScene.Reward.GetComponent<Image>().color);
        Assert.Equal(0, Host.ErrorCount);
    }
}
