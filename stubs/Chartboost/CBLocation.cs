// Stand-in of the Chartboost SDK (not the real thing): a named ad location.
namespace ChartboostSDK
{
    /// <summary>
    /// Where in the game an ad is shown.
    /// </summary>
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        private readonly string _name;

        private CBLocation(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
