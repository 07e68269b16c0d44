// Stand-in of the Unity engine (not the real engine): UnityEngine.Color32.
using System;

namespace UnityEngine
{
    /// <summary>
    /// An RGBA colour with byte channels.
    /// </summary>
    [Serializable]
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }
}
