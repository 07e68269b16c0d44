// Stand-in of the Unity Ads library (UnityEngine.Advertisements; not the real thing): how a shown ad ended.
namespace UnityEngine.Advertisements
{
    /// <summary>
    /// The end of a shown ad.
    /// </summary>
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
