/// <summary>
/// Callback for a finished ad; UIRewardButtonController implements it with an empty body.
/// </summary>
public interface IAdsListener
{
    void AdsComplete(string tag);
}
