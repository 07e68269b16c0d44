/*
 * Two-method contract: activate, and report whether placement is currently allowed.
 */
namespace Magenta
{
    public interface IDron
    {
        void ActivateDron();

        bool AbleToBePlaced();
    }
}
