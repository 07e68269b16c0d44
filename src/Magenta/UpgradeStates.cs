/*
 * Upgrade states Locked, Available and Sold, numbered 0 to 2 by default.
 */
namespace Magenta
{
    public enum UpgradeStates
    {
        Locked,
        Available,
        Sold
    }
}
