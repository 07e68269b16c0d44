/*
 * Holds the path's points, publishes them to GameProcessManager.Path in Awake, and caches their
 * length. GetPosition builds a grid of offsets around the origin from Width, Height and TileSize.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class PathController : MonoBehaviour
{
    public PathPoint[] Positions;
    [HideInInspector]
    public float Length;
    public int Width;
    public int Height;
    public float TileSize;

    /// <summary>
    /// Returns 3*Width*Height offsets in three passes, each shifted half a cell: in x, in y, and in
    /// both. For example, with Width 2, Height 1 and TileSize 64, size is 0.64 and the first pass
    /// gives (-0.32, 0) and (0.32, 0).
    /// </summary>
    public Vector2[] GetPosition()
    {
        int midWidth = Width / 2;
        int midHeight = Height / 2;

        float size = TileSize / 100;
        Vector2[] result = new Vector2[3 * Width * Height];

        int currentIndex = 0;
        for (int i = 0; i < Width; i++)
        {
            for (int j = 0; j < Height; j++)
            {
                result[currentIndex] = new Vector2((i - midWidth) * size + (size / 2), (j - midHeight) * size);
                currentIndex++;
            }
        }
        for (int i = 0; i < Width; i++)
        {
            for (int j = 0; j < Height; j++)
            {
                result[currentIndex] = new Vector2((i - midWidth) * size, (j - midHeight) * size + (size / 2));
                currentIndex++;
            }
        }
        for (int i = 0; i < Width; i++)
        {
            for (int j = 0; j < Height; j++)
            {
                result[currentIndex] = new Vector2((i - midWidth) * size + (size / 2), (j - midHeight) * size + (size / 2));
                currentIndex++;
            }
        }

        return result;
    }
    void Awake()
    {
        Length = GetLen();
		GameProcessManager.Path = Positions;
    }

    public PathPoint GetStartPoint()
    {
        return Positions[0];
    }

    /// <summary>
    /// Adds the straight distance from each point to the next. A turn point instead adds the fixed
    /// PI/3.125 (about 1.005) and skips the following point, so that point's segment is not
    /// measured. The last point adds nothing, and an empty array gives 0.
    /// </summary>
    public float GetLen()
    {
        float length = 0;
        for (int i = 0; i < Positions.Length; i++)
        {
            var point = Positions[i];
            if (i < (Positions.Length - 1))
            {
                if (point.IsTurn)
                {
                    length += (Mathf.PI / 3.125f);
                    i++;
                }
                else
                {
                    length += Vector3.Distance(Positions[i].Point, Positions[i + 1].Point);
                }
            }
        }

            return length;
    }

    void OnDrawGizmosSelected()
    {
        int index = 0;
        Gizmos.color = Color.magenta;
        // When selected in the editor, draws a magenta line between each pair of consecutive
        // points.
        foreach (PathPoint point in Positions)
        {
            if (Positions.Length - 1 > index)
            {
                Gizmos.DrawLine(point.Point, Positions[index + 1].Point);
            }
            index++;
        }
    }
}
