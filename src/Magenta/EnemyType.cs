/*
 * Ten enemy kinds, numbered by default from Trooper as 0 to SpiderRobot as 9.
 */
namespace Magenta
{
    public enum EnemyType
    {
        Trooper,
        HeavyTrooper,
        Jeep,
        Btr,
        LightTank,
        MediumTank,
        HeavyTank,
        SuperTank,
        Leviathan,
        SpiderRobot
    }
}
