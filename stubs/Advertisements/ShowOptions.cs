// Stand-in of the Unity Ads library (UnityEngine.Advertisements; not the real thing): options of a shown ad.
using System;

namespace UnityEngine.Advertisements
{
    /// <summary>
    /// Carries the callback that hears how the ad ended.
    /// </summary>
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }
}
