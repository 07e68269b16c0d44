// Stand-in of the Unity engine (not the real engine): UnityEngine.UI.ToggleGroup.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Keeps one of its toggles on: a toggle of the group that turns on turns the others off.
    /// </summary>
    public class ToggleGroup : MonoBehaviour
    {
        private readonly List<Toggle> _toggles = new List<Toggle>();

        internal void Add(Toggle toggle)
        {
            _toggles.Add(toggle);
        }

        internal void NotifyToggleOn(Toggle toggle)
        {
            foreach (Toggle other in _toggles)
            {
                if (other != toggle)
                {
                    other.isOn = false;
                }
            }
        }
    }
}
