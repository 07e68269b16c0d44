// Stand-in of the Unity engine (not the real engine): UnityEngine.Rect.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A 2D rectangle given by its corner and size; keeps the width.
    /// </summary>
    [Serializable]
    public struct Rect
    {
        public float width;

        public Rect(float x, float y, float width, float height)
        {
            this.width = width;
        }
    }
}
