namespace Magenta
{
    /// <summary>
    /// Layer numbers that bullets get; user layers start at 8.
    /// </summary>
    public enum Layers
    {
        EnemyBullets = 8,
        PlayerBullets = 9
    }
}
