// A stand-in for the Unity engine, written from what src/ calls: vectors, colours, maths, random
// numbers, time and the debug log.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public float magnitude
        {
            get { return MathF.Sqrt(Dot(this, this)); }
        }

        public Vector3 normalized
        {
            get { float length = magnitude; return length > 1e-5f ? this / length : zero; }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        internal static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        /// <summary>t is clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
        {
            return from + (to - from) * Mathf.Clamp(t, 0, 1);
        }

        /// <summary>Turns the direction of from toward that of to by t of the angle between them and
        /// interpolates the lengths.</summary>
        public static Vector3 Slerp(Vector3 from, Vector3 to, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            float fromLength = from.magnitude, toLength = to.magnitude;
            float angle = MathF.Acos(Mathf.Clamp(Dot(from.normalized, to.normalized), -1, 1));
            if (fromLength < 1e-5f || toLength < 1e-5f || MathF.Sin(angle) < 1e-5f)
                return Lerp(from, to, t);
            Vector3 direction = (from.normalized * MathF.Sin((1 - t) * angle) + to.normalized * MathF.Sin(t * angle)) / MathF.Sin(angle);
            return direction * (fromLength + (toLength - fromLength) * t);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }

        public static Color gray
        {
            get { return new Color(0.5f, 0.5f, 0.5f, 1); }
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // NextDouble stays below 1, so this never returns max. Unity's float Range includes
            // max.
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        /// <summary>A fixed step of 0.02 s.</summary>
        public static float deltaTime
        {
            // Unity's deltaTime is the measured length of the last frame. Here every frame counts
            // 0.02 s whatever the clock says, so a wait of 1 second runs 50 frames.
            get { return 0.02f; }
        }

        /// <summary>The steps added up since the start.</summary>
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>Draws nothing: the stand-in has no scene view.</summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }
}
