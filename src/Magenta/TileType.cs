/*
 * Eight tile kinds with default values 0 to 7, with Road as 0.
 */
namespace Magenta
{
    public enum TileType
    {
        Road,
        Distructive,
        DistructiveContainer,
        Simple,
        Locked,
        Unselectable,
        DistructiveLocked,
        HighPoint
    }
}
