// Stand-in of the Unity engine (not the real engine): UnityEngine.WaitForSecondsRealtime.
namespace UnityEngine
{
    /// <summary>
    /// Yielded by a coroutine: waits the given seconds of unscaled time.
    /// </summary>
    public class WaitForSecondsRealtime : YieldInstruction
    {
        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }

        public float waitTime { get; set; }
    }
}
