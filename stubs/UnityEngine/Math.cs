// Stands in for the Unity engine: vectors, colors, layer masks and Mathf.
using System;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    /// <summary>The angle between two directions, in degrees from 0 to 180.</summary>
    public static float Angle(Vector3 from, Vector3 to)
    {
        double lengths = Math.Sqrt(Dot(from, from) * Dot(to, to));
        // Works in double here; Unity's Vector3.Angle computes in float, so the last digits can
        // differ.
        return lengths < 1e-15 ? 0f : (float)(Math.Acos(Math.Clamp(Dot(from, to) / lengths, -1d, 1d)) * 180 / Math.PI);
    }

    private static double Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public static class Mathf
{
    public static float Max(float a, float b) => Math.Max(a, b);
    public static float Min(float a, float b) => Math.Min(a, b);
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static float Clamp01(float value) => Clamp(value, 0f, 1f);
    // Halves round to the even integer.
    public static int RoundToInt(float f) => (int)Math.Round(f);
}
