// A stand-in for the Unity engine, written for this project's scripts: not the engine.
// Vectors, rotations, colours and the maths the scripts call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>A rotation kept as its Euler angles in degrees.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>Rotates v about z, then x, then y, in the engine's order.</summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 r = q.eulerAngles;
            float c = Mathf.Cos(r.z * Mathf.Deg2Rad), s = Mathf.Sin(r.z * Mathf.Deg2Rad);
            v = new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
            c = Mathf.Cos(r.x * Mathf.Deg2Rad);
            s = Mathf.Sin(r.x * Mathf.Deg2Rad);
            v = new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
            c = Mathf.Cos(r.y * Mathf.Deg2Rad);
            s = Mathf.Sin(r.y * Mathf.Deg2Rad);
            return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;

        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>From minInclusive up to maxExclusive, leaving out the maximum.</summary>
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }
}
