// Stand-in of the Unity engine (not the real engine): UnityEngine.AudioSource.
namespace UnityEngine
{
    /// <summary>
    /// Keeps the volume and counts one-shot plays; plays no sound, so isPlaying stays false.
    /// </summary>
    public class AudioSource : Behaviour
    {
        [SerializeField] private float _volume = 1f;

        public float volume { get { return _volume; } set { _volume = Mathf.Clamp01(value); } }
        public bool isPlaying { get { return false; } }

        /// <summary>
        /// The host's side (not engine API): how many one-shots were played.
        /// </summary>
        public int OneShotCount { get; private set; }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null)
            {
                Debug.LogWarning("PlayOneShot was called with a null AudioClip.");
                return;
            }
            OneShotCount++;
        }
    }
}
