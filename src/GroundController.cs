/*
 * Describes the level grid: Width by Height tiles of TileSize, with TileSize divided by 100 to
 * give world units, placed around the origin using integer half counts. Awake copies the inspector
 * values into static fields that the static border helpers read, so those helpers see zeros until
 * an instance wakes. GetPosition lists the grid corner points followed by the tile centres, and
 * OnDrawGizmos draws the grid lines in the editor.
 */
using Magenta;
using PathologicalGames;
using UnityEngine;

public class GroundController : MonoBehaviour {

    public int Width;
    public int Height;
    public float TileSize;

    public static int LevelWidth;
    public static int LevelHeight;
    public static float LevelTileSize;

    void Awake()
    {
        LevelWidth = Width;
        LevelHeight = Height;
        LevelTileSize = TileSize;
    }

    public static float GetLeftBorder()
    {
        // With LevelWidth 10 and LevelTileSize 128, halfWidth is 5 and a tile is 1.28, so the left
        // border is -6.4 + 0.64 = -5.76 and the right is 4 × 1.28 + 0.64 = 5.76, the centres of
        // the outermost tiles.
        var halfWidth = LevelWidth / 2;
        var tileSize = LevelTileSize / 100.0f;
        return -halfWidth * tileSize + tileSize / 2.0f;
    }

    public static float GetRightBorder()
    {
        var halfWidth = LevelWidth / 2;
        var tileSize = LevelTileSize / 100.0f;
        return (LevelWidth - 1 - halfWidth) * tileSize + tileSize / 2.0f;
    }

    /// <summary>
    /// This mirrors the horizontal pair on the y axis, so GetTopBorder yields the smaller y (-5.76
    /// for height 10 at tile size 128) and GetBottomBorder the larger.
    /// </summary>
    public static float GetTopBorder()
    {
        var halfHeight = LevelHeight / 2;
        var tileSize = LevelTileSize / 100.0f;
        return -halfHeight * tileSize + tileSize / 2.0f;
    }

    public static float GetBottomBorder()
    {
        var halfHeight = LevelHeight / 2;
        var tileSize = LevelTileSize / 100.0f;
        return (LevelHeight - 1 - halfHeight) * tileSize + tileSize / 2.0f;
    }

    public static Vector3 GetCloudPosition(TileController tileController)
    {
        Vector3 position = tileController.transform.position;
        // Each listed border shifts the point by a fixed 1.28 units on its axis, independent of
        // LevelTileSize, and opposite borders cancel.
        foreach (var border in tileController.Borders)
        {
            switch (border)
            {
                case BorderType.Top: position.y += 1.28f; break;
                case BorderType.Bottom: position.y -= 1.28f; break;
                case BorderType.Left: position.x += 1.28f; break;
                case BorderType.Right: position.x -= 1.28f; break;
            }
        }
        return position;
    }

    public Vector2[] GetPosition()
    {
        var halfWidth = Width / 2;
        var halfHeight = Height / 2;
        var tileSize = TileSize / 100.0f;
        // Room for (Width+1)×(Height+1) corners plus Width×Height centres; a 10 by 8 grid gives 99
        // + 80 = 179 entries, filled in that order.
        Vector2[] positions = new Vector2[(Width + 1) * (Height + 1) + Width * Height];
        var counter = 0;
        for (var x = 0; x <= Width; ++x)
        {
            for (var y = 0; y <= Height; ++y)
            {
                positions[counter] = new Vector2((x - halfWidth) * tileSize, (y - halfHeight) * tileSize);
                counter++;
            }
        }
        for (var x = 0; x < Width; ++x)
        {
            for (var y = 0; y < Height; ++y)
            {
                positions[counter] = new Vector2((x - halfWidth) * tileSize + tileSize / 2.0f, (y - halfHeight) * tileSize + tileSize / 2.0f);
                counter++;
            }
        }
        return positions;
    }

    void OnDrawGizmos()
    {
        int halfWidth = Width / 2;
        int halfHeight = Height / 2;
        var tileSize = TileSize / 100.0f;
        Gizmos.color = new Color(1, 0, 0, 0.35f);
        for (var w = 0; w <= Width; ++w)
        {
            Gizmos.DrawLine(new Vector3((w - halfWidth) * tileSize, -halfHeight * tileSize), new Vector3((w - halfWidth) * tileSize, halfHeight * tileSize));
        }
        for (var h = 0; h <= Height; ++h)
        {
            Gizmos.DrawLine(new Vector3(-halfWidth * tileSize, (h - halfHeight) * tileSize), new Vector3(halfWidth * tileSize, (h - halfHeight) * tileSize));
        }
    }
}
