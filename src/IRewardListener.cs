/// <summary>
/// Callback reporting a reward outcome; UIRewardButtonController credits 100 funds when success is
/// true.
/// </summary>
public interface IRewardListener {
    void RewardComplete(bool success);
}
