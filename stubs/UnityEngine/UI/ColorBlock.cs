// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.ColorBlock.
using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// The tints of a selectable in its states.
    /// </summary>
    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public Color disabledColor;
    }
}
