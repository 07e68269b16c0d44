// Stand-in of the Unity engine (not the real engine): UnityEngine.WaitForSeconds.
namespace UnityEngine
{
    /// <summary>
    /// Yielded by a coroutine: waits the given seconds of scaled time.
    /// </summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }
}
