// Stand-in of the Soomla Store library (not the real thing): a catalogue category.
namespace Soomla.Store
{
    /// <summary>
    /// A category of goods; the game defines none.
    /// </summary>
    public class VirtualCategory
    {
    }
}
