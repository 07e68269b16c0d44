/*
 * Three turn kinds: Normal is 0 by default, then Left and Right.
 */
namespace Magenta
{
    public enum TurnType
    {
        Normal,
        Left,
        Right
    }
}
