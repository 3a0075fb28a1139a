/*
 * Play-area rectangle given by its min and max corners, in world units.
 */
using UnityEngine;

public struct MapSize
{
    public Vector2 min;
    public Vector2 max;
}
