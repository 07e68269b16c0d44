/*
 * Three game states, PLAY, PAUSED and GAMEOVER, with default values 0 to 2.
 */
namespace Magenta
{
    public enum GameStates
    {
        PLAY,
        PAUSED,
        GAMEOVER
    }
}
