// Stand-in of the Unity engine (not the real engine): UnityEngine.HideInInspector.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Editor-only marker; the field is still serialised.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class HideInInspector : Attribute
    {
    }
}
