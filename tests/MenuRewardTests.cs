using Magenta;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 7: the rewarded-ad button and its flash.
/// </summary>
public class MenuRewardTests : MenuTests
{
    private UIRewardButtonController _reward;
    private Text _label;
    private Image _flash;

    [Fact]
    public void WatchedRewardPays100AndTheButtonFlashesWhileAvailable()
    {
        BuildReward();
        Assert.True(_reward.GetComponent<Button>().interactable);
        Assert.Equal("Watch a video for a reward", _label.text);
        Host.Frames(10);
        Assert.NotEqual(Color.white, _flash.color);

        Host.Tap(_reward.gameObject);
        Host.Frames(2);
        Assert.Equal(100, ProgressManager.GetFunds());
        Assert.Equal("$100", MainScene.Funds.text);
        Assert.Equal(1, PlayerPrefs.GetInt("rewardCounter", 0));
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void RewardPaysOnlyOnSuccessAndPastTheLimitShowsTheCountdown()
    {
        BuildReward();
        _reward.RewardComplete(false);
        Assert.Equal(0, ProgressManager.GetFunds());

        PlayerPrefs.SetInt("rewardCounter", 10);
        Host.Frames(200);
        Assert.False(_reward.GetComponent<Button>().interactable);
        Assert.Matches(@"^\d\d:\d\d:\d\d$", _label.text);
        Assert.Equal(Color.white, _flash.color);
        Assert.Equal(0, Host.ErrorCount);
    }

    private void BuildReward()
    {
        StartToMenu();
        Host.Build(() =>
        {
            GameObject button = SceneKit.Button("Reward", MainScene.MainScreen.transform, () => _reward.ShowReward()).gameObject;
            _reward = button.AddComponent<UIRewardButtonController>();
            _label = SceneKit.Text("Info", button.transform);
            SceneKit.Set(_reward, "_infoLabel", _label);
            _flash = button.GetComponent<Image>();
            UIRewardFlashController flash = button.AddComponent<UIRewardFlashController>();
            SceneKit.Set(flash, "_flashImage", _flash);
            SceneKit.Set(flash, "_startProgressColor", Color.white);
            SceneKit.Set(flash, "_endProgressColor", Color.red);
        });
        Host.Frames(1);
    }
}
