// Stand-in of the Unity engine (not the real engine): UnityEngine.Color32.
using System;

namespace UnityEngine
{
    /// <summary>
    /// An RGBA colour with byte channels; only the type is named here.
    /// </summary>
    [Serializable]
    public struct Color32
    {
    }
}
