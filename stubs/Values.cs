// Stand-in for the Unity engine: value types, time, random numbers and the log.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }
    }

    /// <summary>
    /// Game time, moved on by the player loop one frame at a time.
    /// </summary>
    public static class Time
    {
        internal static double timeAsDouble;

        public static float time
        {
            get { return (float)timeAsDouble; }
        }

        /// <summary>
        /// In this stub each frame starts at a fixed 0.02 seconds, whereas in Unity deltaTime is
        /// the measured length of the last frame.
        /// </summary>
        public static float deltaTime { get; internal set; } = 0.02f;

        internal static void Advance()
        {
            timeAsDouble += deltaTime;
        }

        internal static void Reset()
        {
            timeAsDouble = 0;
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>
        /// An int from min up to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }

    /// <summary>
    /// Writes to standard output.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            // Only this stub adds the "Warning: " and "Error: " prefixes to the text, which the
            // tests count. Unity marks the level on the log entry instead.
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }
}
