/*
 * Static relay for volume changes. Each Change method raises MusicVolumeChanged or
 * EffectsVolumeChanged, and neither event carries a value, so listeners have to fetch the new
 * volume themselves.
 */
using UnityEngine;

namespace Magenta
{
    public static class SoundManager
    {
        public static event System.Action MusicVolumeChanged;
        public static event System.Action EffectsVolumeChanged;

        public static void ChangeMusicVolume()
        {
            if (MusicVolumeChanged != null)
            {
                MusicVolumeChanged();
            }
        }

        public static void ChangeEffectsVolume()
        {
            if (EffectsVolumeChanged != null)
            {
                EffectsVolumeChanged();
            }
        }

    }

}
