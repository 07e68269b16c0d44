// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.ColorBlock.
using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// The tints of a selectable in its states; only the type is named here.
    /// </summary>
    [Serializable]
    public struct ColorBlock
    {
    }
}
