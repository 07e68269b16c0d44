/*
 * Four sides, Top, Bottom, Left and Right, with default values 0 through 3.
 */
namespace Magenta
{
    public enum BorderType
    {
        Top,
        Bottom,
        Left,
        Right
    }
}
