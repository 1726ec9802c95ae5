/*
 * Rotates a 2D vector about the origin by an angle in degrees: (1, 0) turned by 90 gives about (0,
 * 1).
 */
using UnityEngine;

public static class Vector2Extension
{
    //Поворот против часовой стрелки
    public static Vector2 Rotate(Vector2 v, float degrees)
    {
        float sin = Mathf.Sin(degrees * Mathf.Deg2Rad);
        float cos = Mathf.Cos(degrees * Mathf.Deg2Rad);
        return new Vector2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
    }
}
