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

        public static ColorBlock defaultColorBlock
        {
            get
            {
                return new ColorBlock
                {
                    normalColor = Color.white,
                    highlightedColor = new Color(0.96f, 0.96f, 0.96f),
                    pressedColor = new Color(0.78f, 0.78f, 0.78f),
                    disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f)
                };
            }
        }
    }
}
