// Stand-in of the Unity engine (not the real engine): UnityEngine.SerializeField.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Marks a private field as serialised: Instantiate copies it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
