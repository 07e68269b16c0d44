/*
 * Per-level progress, Closed, Opened or Completed, read back through
 * ProgressManager.GetLevelState.
 */
namespace Magenta
{
    public enum LevelStates
    {
        Closed,
        Opened,
        Completed       
    }
}
