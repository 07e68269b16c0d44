/*
 * Six tower kinds, numbered by default from MG as 0 to Teleport as 5.
 */
namespace Magenta
{
    public enum TowerType
    {
        MG,
        Cannon,
        Sniper,        
        Freeze,
        Mine,
        Teleport
    }
}
