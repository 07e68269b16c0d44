// Stand-in of the Unity engine (not the real engine): UnityEngine.MultilineAttribute.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Editor-only marker for a string edited on several lines.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MultilineAttribute : Attribute
    {
    }
}
