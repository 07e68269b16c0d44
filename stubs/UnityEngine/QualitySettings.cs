// Stand-in of the Unity engine (not the real engine): UnityEngine.QualitySettings.
namespace UnityEngine
{
    /// <summary>
    /// Keeps the list of quality levels and the one in use.
    /// </summary>
    public static class QualitySettings
    {
        private static int _level = 3;

        public static string[] names
        {
            get { return new[] { "Very Low", "Low", "Medium", "Normal", "High", "Ultra" }; }
        }

        public static int GetQualityLevel()
        {
            return _level;
        }

        public static void SetQualityLevel(int index)
        {
            _level = Mathf.Clamp(index, 0, names.Length - 1);
        }
    }
}
